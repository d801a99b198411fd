/*
 * Base behaviour whose Start, Interact and RPCInteract do nothing until overridden.
 */
using UnityEngine;

[System.Serializable]
public class Interactable : MonoBehaviour
{
	public virtual void Start() {
	}

	public virtual void Interact(GameObject inputObj){
	}

	[PunRPC] public virtual void RPCInteract() {
	}
}
