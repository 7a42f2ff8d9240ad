/*
 * An empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

namespace VellaDor.Utilities
{
    public class TimeScaleIndependentParticleSystem : MonoBehaviour
    {
    }
}
