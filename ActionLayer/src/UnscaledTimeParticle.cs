/*
 * Advances a particle system by unscaled real time each frame, so it keeps playing while
 * Time.timeScale is zero.
 */
using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour
{
    float lastTime = 0;
    ParticleSystem particle;

    void Awake() {
        particle = GetComponent<ParticleSystem>();
    }

    void Start() {
        lastTime = Time.realtimeSinceStartup;
    }

    void OnEnable() {
        // Resetting the baseline on enable keeps time spent disabled from being simulated in one
        // jump.
        lastTime = Time.realtimeSinceStartup;
    }

    void Update() {
        float delta = Time.realtimeSinceStartup - lastTime;
        // Simulate is called with restart false, so it continues from the current state.
        GetComponent<ParticleSystem>().Simulate(delta, true, false);
        lastTime = Time.realtimeSinceStartup;
    }

}
