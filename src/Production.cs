/*
 * Marks a building whose vagonType nearby depots may load onto their trains.
 */
using UnityEngine;

public class Production : MonoBehaviour 
{
    public VagonType vagonType;
}
