/*
 * Animates an effect that stretches its y scale by 0.1 per frame up to 2, then lowers its material
 * alpha by 0.01 per frame and destroys its GameObject once alpha is zero or below. Steps are per
 * frame, so from alpha 1 the fade lasts about 100 frames.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ShockWave : MonoBehaviour
{
	private float colorDecrease;

	private float maxYScale;

	private float scaleIncrease;

	private Transform thisTransform;

	public virtual void Start()
	{
		this.thisTransform = base.transform;
		this.maxYScale = 2;
		this.colorDecrease = 0.01f;
		this.scaleIncrease = 0.1f;
	}

	public virtual void Update()
	{
		if (base.transform.localScale.y < this.maxYScale)
		{
			Vector3 localScale = base.transform.localScale;
			localScale.y = base.transform.localScale.y + this.scaleIncrease;
			base.transform.localScale = localScale;
		}
		else
		{
			// Reading Renderer.material gives this renderer its own material instance, so the fade
			// does not change other objects that share the material.
			if (base.GetComponent<Renderer>().material.color.a > 0)
			{
				Color color = base.GetComponent<Renderer>().material.color;
				color.a = base.GetComponent<Renderer>().material.color.a - this.colorDecrease;
				base.GetComponent<Renderer>().material.color = color;
			}
			else
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
