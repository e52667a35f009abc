/*
 * Lets the attached particle emitter run for duration seconds after start, then stops new
 * emission.
 */
using System.Collections;
using UnityEngine;

public class ParticleEmitterStopper : MonoBehaviour
{
    public float duration = 0.1f;
    IEnumerator Start() {
        yield return new WaitForSeconds(duration);
        particleEmitter.emit = false;
    }
}
