/*
 * Runs a looping day-night cycle. Update raises currentTimeOfDay toward 1 during the day, holds it
 * there for three seconds, then runs it back down to 0 as night, and counts each finished night in
 * dayCnt. Each frame, UpdateDayNight and then UpdateSun read that value and the night flag. They
 * use them to set the skybox _Exposure, the sun's angle and intensity, and the two LOD flags. Both
 * methods also share timer and the r, g, b, blend and brightness fields, which they step by fixed
 * amounts to fade building, tree, shrub and atlas materials through sharedMaterial.
 */
using System.Globalization;
using UnityEngine;

public class DayNightSystem : MonoBehaviour
{
    public Light sun;

    /// <summary>
    /// Cycle position: 0.25 puts the sun at the horizon and 0.5 overhead (see UpdateSun); it rises
    /// during the day and falls back at night.
    /// </summary>
    [Range(0, 1)] public float currentTimeOfDay;
    [HideInInspector] public float timeMultiplier = 1f;
    /// <summary>
    /// Seconds for currentTimeOfDay to move by 1 at multiplier 1; with 180, the first day, which
    /// starts at 0.25, takes 135 s.
    /// </summary>
    public float secondsInFullDay = 180;

    float sunInitialIntensity = 1f;
    float brightness = 1f;
    /// <summary>
    /// Skybox _Exposure: it starts at 0.48 in Start, and both update methods adjust it in the same
    /// frame.
    /// </summary>
    float exposure;
    /// <summary>
    /// Shared emission colour of the tree materials, stepped together by 0.02 so it stays grey.
    /// </summary>
    float r = 1f, g = 1f, b = 1f;
    /// <summary>
    /// Sea colour components: daytime steps lower them toward about 0.02, 0.079 and 0.096, and
    /// night steps raise them back toward these starting values.
    /// </summary>
    float seaR = 0.122f, seaG = 0.296f, seaB = 0.346f;
    public Color myColor = new Color(1f, 0f, 0f, 1f);
    public Renderer goBuilding;
    public Renderer palmTree;
    public Renderer palmBase;
    public Renderer largeTree;
    Renderer smallTree, smallTreeBase;

    public Renderer shrub;
    public Renderer constructionAtlas;

    Renderer water;

    public LODCrightness lodCrightness;
    public bool lightsOn;

    public bool crightnessLOD;
    public bool brightnessLOD;

    public Color seaColor;
    public int intBright;
    public float blend;
    /// <summary>
    /// Seconds spent at currentTimeOfDay &gt;= 1; reaching 3 switches to night.
    /// </summary>
    float dayNightTimer;
    bool night;
    /// <summary>
    /// Count of completed nights; while it is 0, UpdateDayNight skips the early-morning exposure
    /// fade-down.
    /// </summary>
    int dayCnt;
    bool seaColorChng;
    float intensityMultiplier;
    /// <summary>
    /// Seconds since the last fade step; every gated block in both methods needs it above 1 and
    /// then resets it, so fades advance about once per second.
    /// </summary>
    public float timer = 1f;
    float speed = 0.1f;

    /// <summary>
    /// Starts every run at sunrise (0.25) with exposure 0.48, whatever the inspector holds, and
    /// resets the shared materials to full emission and brightness.
    /// </summary>
    void Start()
    {
        currentTimeOfDay = 0.25f;
        exposure = 0.48f;

        RenderSettings.skybox.SetFloat("_Exposure", exposure);
        goBuilding.sharedMaterial.SetFloat("_BlendAlpha", blend);
        palmTree.sharedMaterial.SetColor("_EmisColor", new Color(1f, 1f, 1f, 1f));
        largeTree.sharedMaterial.SetColor("_EmisColor", new Color(1f, 1f, 1f, 1f));
        palmBase.sharedMaterial.SetColor("_EmisColor", new Color(1f, 1f, 1f, 1f));
        shrub.sharedMaterial.SetFloat("_Brightness", 1f);
        constructionAtlas.sharedMaterial.SetFloat("_Brightness", 1f);
    }

    /// <summary>
    /// Both update methods run before the time step, so they see the previous frame's value.
    /// </summary>
    void Update()
    {
        UpdateDayNight();
        UpdateSun();
        if (night)
        {
            // The zero check comes before the decrement, so the frame that ends the night still
            // subtracts once, and the value can dip just below 0.
            if (currentTimeOfDay <= 0)
            {
                night = false;
                dayCnt++;
            }
            // At 60 fps, 180 s per day and multiplier 1, each frame moves the value by about
            // 0.0000926.
            currentTimeOfDay -= (Time.deltaTime / secondsInFullDay) * timeMultiplier;
        }
        else
        {
            if (currentTimeOfDay <= 1)
                currentTimeOfDay += (Time.deltaTime / secondsInFullDay) * timeMultiplier;
        }
        // Day passes stop adding once the value passes 1, so it rests there while dayNightTimer
        // counts to 3 s.
        if (currentTimeOfDay >= 1)
        {
            dayNightTimer += Time.deltaTime;
            if (dayNightTimer >= 3f)
            {
                night = true;
                dayNightTimer = 0;
            }
        }

        // UpdateDayNight runs first, so when its gated block resets this, UpdateSun's gated block
        // waits for a later second.
        timer += Time.deltaTime;
    }

    void UpdateDayNight()
    {
        // Lights are on from 0.8 up, on both the day pass and the night pass.
        if (currentTimeOfDay >= 0.8f)
            lightsOn = true;
        else
            lightsOn = false;

        if (currentTimeOfDay >= 0.5f)
        {
            // The window is 0.0002 wide, about 0.036 s at 180 s per day, so the flag is set only
            // on frames that land inside it, and only on the day pass.
            if (currentTimeOfDay >= 0.5f & currentTimeOfDay <= 0.5002f)
            {
                if (!night)
                {
                    crightnessLOD = true;
                    brightnessLOD = false;
                }
            }
            else
                crightnessLOD = false;

            // Two-decimal formatting turns each test into a band: "0.50" matches values from 0.495
            // to just under 0.505, about 1.8 s at 180 s per day.
            if ((currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.50") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.60") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.70") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.80") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.90") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "1.00"))
            {
                if (night)
                {
                    // The guards test before stepping, so exposure can pass 1 or 0 by one step.
                    if (exposure <= 1f)
                        exposure += ((Time.deltaTime / secondsInFullDay) * timeMultiplier) * 8f;
                }
                else
                {
                    if (exposure >= 0f)
                        exposure -= ((Time.deltaTime / secondsInFullDay) * timeMultiplier) * 8f;
                }
                RenderSettings.skybox.SetFloat("_Exposure", exposure);
            }
        }
        else
        {
            // Start sets the time to 0.25, so the very first frame falls inside this sunrise
            // window.
            if (currentTimeOfDay >= 0.25f && currentTimeOfDay <= 0.2502 && !night)//sunRise
            {
                brightnessLOD = true;
                crightnessLOD = false;
            }
            else if (currentTimeOfDay >= 0.4048f && currentTimeOfDay <= 0.4049)
            {
                // The 0.4048 to 0.4049 window sets brightnessLOD only at night, as the time falls
                // through it.
                if (night)
                {
                    brightnessLOD = true;
                    crightnessLOD = false;
                }
            }
            else
                brightnessLOD = false;

            if (currentTimeOfDay < 0.1f || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.10") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.20") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.30") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.40"))
            {
                if (night)
                {
                    if (exposure <= 1f)
                        exposure += ((Time.deltaTime / secondsInFullDay) * timeMultiplier) * 8f;
                    RenderSettings.skybox.SetFloat("_Exposure", exposure);
                }
                else
                {
                    // During the day, exposure eases down at four times the base rate toward 0.48,
                    // but only from the second day on.
                    if (dayCnt > 0)
                    {
                        if (exposure >= 0.48f)
                            exposure -= ((Time.deltaTime / secondsInFullDay) * timeMultiplier) * 4f;
                    }
                    RenderSettings.skybox.SetFloat("_Exposure", exposure);
                }
            }
        }

        if (night)
        {
            // At night this fires in bands near 0.9 down to 0.5, then on every frame below 0.4,
            // with timer limiting it to one step per second.
            if (currentTimeOfDay < 0.4f || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.50") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.60") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.70") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.80") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.90"))
            {
                if (timer > 1f)
                {
                    if (blend >= 0f)
                    {
                        blend += 0.03f;
                        goBuilding.sharedMaterial.SetFloat("_BlendAlpha", blend);
                    }

                    // Runs only at or below 0.8; from the day floor near 0.3, r needs about 35
                    // steps to climb back to 1.
                    if (r <= 1f && currentTimeOfDay <= 0.8f)
                    {
                        r += 0.02f;
                        g += 0.02f;
                        b += 0.02f;
                        myColor = new Color(r, g, b, 1f);
                        palmTree.sharedMaterial.SetColor("_EmisColor", myColor);
                        palmBase.sharedMaterial.SetColor("_EmisColor", myColor);
                        largeTree.sharedMaterial.SetColor("_EmisColor", myColor);
                    }

                    // seaR alone decides whether the block runs; green and blue only check their
                    // own caps.
                    if (seaR <= 0.122f && currentTimeOfDay <= 0.8f)
                    {
                        seaR += 0.02f;
                        if (seaG <= 0.296f)
                            seaG += 0.02f;
                        if (seaB <= 0.346f)
                            seaB += 0.02f;

                        seaColorChng = true;
                        seaColor = new Color(seaR, seaG, seaB, 1f);

                        if (seaColorChng)
                            seaColorChng = false;

                    }

                    // At 0.01 per step, brightness needs about 60 steps to climb from the day
                    // floor near 0.4 to 1.
                    if (brightness <= 1f)
                    {
                        brightness += 0.01f;

                        shrub.sharedMaterial.SetFloat("_Brightness", brightness);
                        constructionAtlas.sharedMaterial.SetFloat("_Brightness", brightness);
                    }

                    timer = 0f;
                }
            }

        }
        else
        {
            // During the day this fires in the bands from 0.5 to 1.0. While the value waits at the
            // top, it also fires in bands around each whole second of dayNightTimer, for example
            // "1.0" covers 0.95 to just under 1.05.
            if ((currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.50") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.60") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.70") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.80") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "0.90") || (currentTimeOfDay.ToString("0.00", CultureInfo.InvariantCulture) == "1.00") || dayNightTimer.ToString("0.0", CultureInfo.InvariantCulture) == "1.0" || dayNightTimer.ToString("0.0", CultureInfo.InvariantCulture) == "2.0" || dayNightTimer.ToString("0.0", CultureInfo.InvariantCulture) == "3.0" || dayNightTimer.ToString("0.0", CultureInfo.InvariantCulture) == "4.0" || dayNightTimer.ToString("0.0", CultureInfo.InvariantCulture) == "5.0" || dayNightTimer > 5f)
            {
                if (timer > 1f)
                {
                    if (blend <= 1f)
                    {
                        blend += 0.045f;
                        goBuilding.sharedMaterial.SetFloat("_BlendAlpha", blend);
                    }

                    // Each step lowers r, g and b by 0.02 down to about 0.3; starting from 1, that
                    // takes 35 steps.
                    if (r >= 0.3f)
                    {
                        r -= 0.02f;
                        g -= 0.02f;
                        b -= 0.02f;
                        myColor = new Color(r, g, b, 1f);
                        palmTree.sharedMaterial.SetColor("_EmisColor", myColor);
                        palmBase.sharedMaterial.SetColor("_EmisColor", myColor);
                        largeTree.sharedMaterial.SetColor("_EmisColor", myColor);
                    }

                    // Each sea component has its own floor, so red and green can stop while blue
                    // keeps falling.
                    if (seaB >= 0.096)
                    {
                        if (seaR >= 0.02f)
                            seaR -= 0.02f;
                        if (seaG >= 0.079f)
                            seaG -= 0.02f;
                        if (seaB >= 0.096f)
                            seaB -= 0.02f;


                        seaColorChng = true;
                        seaColor = new Color(seaR, seaG, seaB, 1f);

                        if (seaColorChng)
                            seaColorChng = false;

                    }

                    // The floor here is 0.4, while UpdateSun uses 0.6 for the same field.
                    if (brightness >= 0.4f)
                    {
                        brightness -= 0.01f;

                        shrub.sharedMaterial.SetFloat("_Brightness", brightness);
                        constructionAtlas.sharedMaterial.SetFloat("_Brightness", brightness);
                    }

                    timer = 0f;
                }
            }
        }
    }
    /// <summary>
    /// Turns the sun toward an angle set by the time and sets its intensity from a ramp at each end
    /// of the day. While the time is at most 1, it also moves exposure at twice the base rate every
    /// frame, and it adds its own once-per-second fades.
    /// </summary>
    void UpdateSun()
    {
        if (currentTimeOfDay <= 1)
        {
            // Target pitch is time × 360 − 90, so 0.25 gives 0°, 0.5 gives 90° and 0.75 gives
            // 180°. A factor of deltaTime × 0.1 makes the light trail its target rather than snap
            // to it.
            sun.transform.rotation = Quaternion.Slerp(sun.transform.rotation, Quaternion.Euler((currentTimeOfDay * 360f) - 90, 170, 0), Time.deltaTime * speed); //Roating sun light

            // Apply intensities to the sun
            if (currentTimeOfDay <= 0.23f || currentTimeOfDay >= 0.75f) //If it is night time
            {
                intensityMultiplier = 0;
            }
            else if (currentTimeOfDay <= 0.25f) //Time is between 0.23 and 0.25
            {
                // Ramps from 0 at 0.23 up to 1 at 0.25; for example, 0.24 gives 0.01 × 50 = 0.5.
                intensityMultiplier = Mathf.Clamp01((currentTimeOfDay - 0.23f) * (1 / 0.02f));
            }
            else if (currentTimeOfDay >= 0.73f) //Time is between 0.73 and 0.75
            {
                // Ramps from 1 at 0.73 down to 0 at 0.75; for example, 0.74 gives 0.5. Between
                // 0.25 and 0.73 no branch assigns the multiplier, so it keeps its last ramp value.
                intensityMultiplier = Mathf.Clamp01(1 - ((currentTimeOfDay - 0.73f) * (1 / 0.02f)));
            }

            // Over half a cycle this term moves exposure by 0.5 × 2 = 1 in total, so during the
            // day it takes 0.48 down to about 0 by the end of the pass.
            if (currentTimeOfDay >= 0.5f)
            {
                if (night)
                {
                    exposure += ((Time.deltaTime / secondsInFullDay) * timeMultiplier) * 2f;
                }
                else
                {
                    if (exposure >= 0f)
                        exposure -= ((Time.deltaTime / secondsInFullDay) * timeMultiplier) * 2f;
                }
            }
            else
            {
                if (exposure <= 1f)
                    exposure += ((Time.deltaTime / secondsInFullDay) * timeMultiplier) * 2f;
            }


            sun.intensity = sunInitialIntensity * intensityMultiplier;
            // This write comes after UpdateDayNight's, so it sets the exposure the skybox shows in
            // this frame.
            RenderSettings.skybox.SetFloat("_Exposure", exposure);
        }

        // These fades run only from 0.5 upward, and only in seconds when UpdateDayNight's gated
        // block has not already reset timer.
        if (night)
        {
            if (currentTimeOfDay >= 0.5f && timer > 1f)
            {
                if (blend >= 0F)
                {
                    blend -= 0.05f;
                    goBuilding.GetComponent<Renderer>().sharedMaterial.SetFloat("_BlendAlpha", blend);
                }

                if (r <= 1 && currentTimeOfDay <= 0.8f)
                {
                    r += 0.02f;
                    g += 0.02f;
                    b += 0.02f;
                    myColor = new Color(r, g, b, 1f);
                    palmTree.GetComponent<Renderer>().sharedMaterial.SetColor("_EmisColor", myColor);
                    palmBase.GetComponent<Renderer>().sharedMaterial.SetColor("_EmisColor", myColor);
                    largeTree.GetComponent<Renderer>().sharedMaterial.SetColor("_EmisColor", myColor);
                }

                if (brightness <= 1f)
                {
                    brightness += 0.01f;

                    // Only the shrub is brightened here; constructionAtlas brightness is set only
                    // in UpdateDayNight.
                    shrub.GetComponent<Renderer>().sharedMaterial.SetFloat("_Brightness", brightness);
                }

                timer = 0f;
            }
        }
        else
        {
            if (currentTimeOfDay >= 0.5f && timer > 1f)
            {
                if (blend <= 1f)
                {
                    blend += 0.01f;
                    goBuilding.GetComponent<Renderer>().sharedMaterial.SetFloat("_BlendAlpha", blend);
                }

                if (r >= 0.3f)
                {
                    r -= 0.02f;
                    g -= 0.02f;
                    b -= 0.02f;
                    myColor = new Color(r, g, b, 1f);
                    palmTree.GetComponent<Renderer>().sharedMaterial.SetColor("_EmisColor", myColor);
                    palmBase.GetComponent<Renderer>().sharedMaterial.SetColor("_EmisColor", myColor);
                    largeTree.GetComponent<Renderer>().sharedMaterial.SetColor("_EmisColor", myColor);
                }

                if (brightness >= 0.6f)
                {
                    brightness -= 0.01f;

                    shrub.GetComponent<Renderer>().sharedMaterial.SetFloat("_Brightness", brightness);
                }

                timer = 0f;
            }
        }
    }
}
