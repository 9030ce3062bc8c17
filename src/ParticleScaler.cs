/*
 * Component holding one public scale value, 0.1 unless set otherwise.
 */
using UnityEngine;

public class ParticleScaler : MonoBehaviour
{
	public float particleScale = 0.1f;
}
