/*
 * Context-menu ChangeLayer puts the renderer of every ParticleSystem under this object, inactive
 * ones excluded, on the sorting layer named by the sortingLayer enum value.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ChangeParticleSortingLayerName : MonoBehaviour 
{

	public SortingLayer sortingLayer = SortingLayer.Game;

    [ContextMenu("ChangeLayer")]
    public void ChangeSortingLayerName()
    {
        var particles = transform.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].GetComponent<Renderer>().sortingLayerName = sortingLayer.ToString();
        }
    }
}
