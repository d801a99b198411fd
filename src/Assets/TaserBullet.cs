/*
 * Tases the first player it touches. A trigger contact sends Tased, plays the sound and removes
 * the bullet, but only when the object has a FirstPersonController and a name of at least three
 * characters and this sphere collider is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
public class TaserBullet : MonoBehaviour
{
    public GameObject taserSound;
    // Start is called before the first frame 
    public void Start()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        GameObject target = other.gameObject;
        
        if (target.name.Length >= 3  && GetComponent<SphereCollider>().enabled && target.GetComponent<FirstPersonController>())
        {

            target.SendMessage("Tased");
            Instantiate(taserSound, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
