/*
 * Hides its own GameObject when closezhazao is called.
 */
using UnityEngine;

public class ZhazaoClose : MonoBehaviour
{
    public void closezhazao()
    {
        gameObject.SetActive(false);
    }
}
