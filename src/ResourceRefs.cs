/*
 * Holds prefab and material references assigned in the inspector for global access; Awake
 * publishes the instance and OnDestroy clears it, so instance is null before Awake and after
 * destruction.
 */
using UnityEngine;

public class ResourceRefs : MonoBehaviour
{
	static ResourceRefs _instance;
	public static ResourceRefs instance { get { return _instance; } }
	
	public Train[] trains;
	public Vagon[] vagons;
	public GameObject explosion;
	public GameObject bulldoser;
	public GameObject crane;
	public GameObject crater;
	public Material tintMaterial;
	public Material gridMaterial;
	public GameObject[] rails;
	public GameObject[] railsBluePrint;
	public GameObject[] railsRedPrint;
	public GameObject[] arrows;
	public GameObject[] usedArrows;
	public GameObject[] staticRails;

	void Awake()
	{
		_instance = this;
	}
	
	void OnDestroy()
	{
		_instance = null;
	}
}
