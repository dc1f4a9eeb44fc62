/*
 * Hides its object at start; when clicked, asks the store provider to restore products.
 */
using Store;
using UnityEngine;

public class RestoreNonConsumables : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive(false);
    }

    public void OnClick()
    {
        Singleton<StoreApiProvider>.Instance.Get().RestoreProducts();
    }
}
