using UnityEngine;

public enum State
{
    Awake,
    Sleeping
}

/// <summary>
/// A sleep at night brings the day, whose clock starts from 0; by day the player wakes at once.
/// </summary>
public class SleepingController : MonoBehaviour
{
    public static SleepingController ins;
    public State state;

    private void Awake()
    {
        ins = this;
    }

    private void Update()
    {
        if (state != State.Sleeping)
            return;
        if (GraphicManager.Instance.dayState == DayState.NIGHT)
        {
            GraphicManager.Instance.SetDay();
            GraphicManager.Instance.dayTimer = 0f;
        }
        state = State.Awake;
    }
}
