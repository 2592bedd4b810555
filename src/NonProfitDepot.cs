using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("RV3D/Objects/NonProfitDepot")]
[RequireComponent(typeof(Depot))]
public class NonProfitDepot : MonoBehaviour
{
    /// <summary>
    /// Wagon types the trains bound here must carry; empty or null means random wagons.
    /// </summary>
    public List<VagonType> requiredVagonType; // non-empty to enforce initial vagons
}
