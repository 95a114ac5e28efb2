/*
 * Destroys every object whose collider enters this trigger, whatever its tag.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour {

void OnTriggerEnter2D(Collider2D col)
    {

            Destroy(col.gameObject);
    }
}
