using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// The particle systems and levelWeathers are assigned in the Inspector; SetWeather receives the
/// WeatherType to show.
/// </summary>
public class Weather : MonoBehaviour
{
    public ParticleSystem psRain;
    public ParticleSystem psSnow;
    public ParticleSystem cloudRain;
    public ParticleSystem cloudWhite;
    public List<WeatherType> levelWeathers;
    private void Awake()
    {
    }

    private void Start()
    {
    }

    public void SetWeather(WeatherType weatherType)
    {
    }

    private void SetActivePS(ParticleSystem ps, bool isActive)
    {
    }

    private void LateUpdate()
    {
    }
}
