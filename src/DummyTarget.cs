using UnityEngine;
using System.Collections;

/// <summary>
/// Names the object a Hit_Normal zone stands for, such as a fire hydrant.
/// </summary>
public class DummyTarget : MonoBehaviour
{
	public GameObject Target;
}
