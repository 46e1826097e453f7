/*
 * Grows a particle system's maximum start size over time and fires two UnityEvents on a timer. It
 * fires whiteout once at 4 seconds and okevent once at 7 seconds.
 */
using UnityEngine;
using UnityEngine.Events;

public class ParticleGokou : MonoBehaviour
{
    public Manager08 mana;

    [SerializeField] private UnityEvent okevent;

    [SerializeField] private UnityEvent whiteout;

    public ParticleSystem panim;

    float f;
    float timeElapsed;
    float timeleft;

    bool isok;
    bool isfade;


    void Update()
    {
        timeElapsed += Time.deltaTime;

        timeleft -= Time.deltaTime;

        // Runs every 0.05 seconds. The step is 0.1 until 4 seconds have passed, then 1.0; about 80
        // ticks bring f to roughly 8 by 4 seconds.
        if (timeleft <= 0.0f)
        {
            timeleft = 0.05f;

            if (timeElapsed > 4)
            {
                f = f + 1.0f;
            }
            else

            f = f + 0.1f;

            var main = panim.main;

            // The start size is random between 0.1 and the growing f.
            main.startSize = new ParticleSystem.MinMaxCurve(0.1f, f);
        }

        if(timeElapsed >= 4f && !isfade)
        {
            isfade = true;
            whiteout.Invoke();
        }

        if (timeElapsed >= 7f && !isok)
        {
            isok = true;
            okevent.Invoke();
        }
    }


}
