/*
 * Picks a random weather for the level from levelWeathers and switches the matching rain, snow and
 * cloud particle systems on. It also toggles the rain sound and keeps the weather effects
 * horizontally over the main camera.
 */
using System.Collections.Generic;
using UnityEngine;
public class Weather : MonoBehaviour
{
    public ParticleSystem psRain;
    public ParticleSystem psSnow;
    public ParticleSystem cloudRain;
    public ParticleSystem cloudWhite;
    public List<WeatherType> levelWeathers;
    private void Awake()
    {
        // Everything starts off, so only what SetWeather enables is shown.
        SetActivePS(psRain, false);
        SetActivePS(psSnow, false);
        SetActivePS(cloudRain, false);
        SetActivePS(cloudWhite, false);
    }

    private void Start()
    {
        // levelWeathers must hold at least one entry; Random.Range excludes the upper bound.
        SetWeather(levelWeathers[Random.Range(0, levelWeathers.Count)]);
    }

    public void SetWeather(WeatherType weatherType)
    {
        SetActivePS(psRain, weatherType == WeatherType.RAIN);
        SetActivePS(psSnow, weatherType == WeatherType.SNOW);
        // Rain clouds appear for every type but NORMAL, and white clouds only for NORMAL.
        SetActivePS(cloudRain, weatherType != WeatherType.NORMAL);
        SetActivePS(cloudWhite, weatherType == WeatherType.NORMAL);
        // The flag passed is true only for RAIN.
        SoundManager.Instance.PlaySound(GlobalSound.SND_WEATHERRAIN, weatherType == WeatherType.RAIN);
    }

    private void SetActivePS(ParticleSystem ps, bool isActive)
    {
        // The object is activated before Play, since a particle system on an inactive object does
        // not play.
        ps.gameObject.SetActive(isActive);
        if (isActive)
            ps.Play();
        else
            ps.Stop();
    }

    /// <summary>
    /// Follows the camera across, at the weather's own height.
    /// </summary>
    private void LateUpdate()
    {
        // Running in LateUpdate reads the camera after its movement this frame.
        Vector3 cameraPosition = Camera.main.transform.position;
        transform.position = new Vector3(cameraPosition.x, transform.position.y, cameraPosition.z);
    }
}
