/*
 * Sets up the attached particle system once at start so particles launch with no start speed and
 * are moved only by the velocity-over-lifetime module in local space. Over each particle's
 * lifetime, x follows one full sine period and y one full cosine period, each scaled by 10, which
 * traces a circle.
 */
using UnityEngine;

public class PS_CircleMotion : MonoBehaviour 
{
	public float Zvalue;
	public int frequency = 1;
    public float resolution = 10f;
    public float amplitude = 0.5f;
	
	void CreateCircle() 
    {
        // Locals
        ParticleSystem ps = GetComponent<ParticleSystem>();
		ParticleSystem.VelocityOverLifetimeModule velocityModule	= ps.velocityOverLifetime;

        velocityModule.enabled = true;
        velocityModule.space = ParticleSystemSimulationSpace.Local;

        ps.startSpeed = 0f;
		// The two-float constructor sets z to a random constant between 10 and Zvalue for each
		// particle.
		velocityModule.z = new ParticleSystem.MinMaxCurve(10f, Zvalue);
		AnimationCurve xref = new AnimationCurve();
		for (int i = 0; i < resolution; i++) 
		{
			// This spreads the keys evenly from 0 to 1. With resolution 10, the keys fall at 0,
			// 1/9, and so on up to 1. It needs resolution above 1.
			float x = i / (resolution - 1f);
			float y = Mathf.Sin(x * 2 * Mathf.PI);
			xref.AddKey(x, y);
		}
		velocityModule.x = new ParticleSystem.MinMaxCurve(10f, xref);
		AnimationCurve yref = new AnimationCurve();
		for (int i = 0; i < resolution; i++) 
		{
			float x = i / (resolution - 1f);
			float y = Mathf.Cos(x * 2 * Mathf.PI);
			yref.AddKey(x, y);
		}
		velocityModule.y = new ParticleSystem.MinMaxCurve(10f, yref);
    }

    void Start() 
    {
        CreateCircle();
    }
	
	
	
}
