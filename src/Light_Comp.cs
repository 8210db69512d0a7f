/*
 * Moves GameLight's intensity towards a target picked by SetChangeLight, with the step recomputed
 * in each Update until the target is reached or passed.
 */
using UnityEngine;

public class Light_Comp : MonoBehaviour
{
    public Light GameLight;

    protected float Intensity;
    protected float FinishIntensity;

    protected float UpdateTime;
    protected bool UpdateStart;

    /// <summary>
    /// State 1 aims for 2.53 and state 2 for 1.17; any other state keeps the previous target but
    /// still starts the change.
    /// </summary>
    public void SetChangeLight(int CurState)
    {
        Intensity = GameLight.intensity;

        switch (CurState)
        {
            case 1:
                FinishIntensity = 2.53f;
                 break;

            case 2:
                FinishIntensity = 1.17f;
                break;
        }

        UpdateStart = true;
    }

    void Update()
    {

        if (UpdateStart == false)
            return;
          
        float Dis = FinishIntensity - Intensity;

        // The gap is recomputed each frame and scaled by the total elapsed time, so steps grow
        // over time. From 1.17 towards 2.53 at 0.016 s per frame, the first step is 1.36/0.3 ×
        // 0.016 ≈ 0.07.
        float Rate = (Dis/0.3f);

        Intensity += Rate * (UpdateTime += Time.deltaTime);

        // Once the value reaches or passes the target, it snaps to the target and the timer is
        // reset for the next change.
        if ((Dis > 0 &&  Intensity >= FinishIntensity)||(Dis  < 0 && Intensity <= FinishIntensity))
        {
            Intensity = 0;
            UpdateTime = 0;
            UpdateStart = false;

            GameLight.intensity = FinishIntensity;
       }
        else
        {
            GameLight.intensity = Intensity;
        }


    }
}
