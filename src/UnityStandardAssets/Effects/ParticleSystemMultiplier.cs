using UnityEngine;

namespace UnityStandardAssets.Effects
{
    // adds a simple multipliers to the rate and speed of a particle system.
    public class ParticleSystemMultiplier : MonoBehaviour
    {
        // a simple particle system multiplier
        public float multiplier = 1;


        private void Start()
        {
            var systems = GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem system in systems)
            {
                system.startSize *= multiplier;
                system.startSpeed *= multiplier;
                // Lifetime scales by the midpoint of multiplier and 1, so a multiplier of 2 gives
                // lifetime ×1.5 while size and speed double.
                system.startLifetime *= Mathf.Lerp(multiplier, 1, 0.5f);
                system.Clear();
                system.Play();
            }
        }
    }
}
