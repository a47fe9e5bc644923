/*
 * Keeps a fixed array of inactive copies of one prefab and hands out the first inactive copy after
 * activating it, and callers give a copy back by deactivating it. CreatePool must run before
 * GetObject, and GetObject returns null when every copy is active.
 */
using UnityEngine;

public class Pool : MonoBehaviour
{
    GameObject[] ObjectPool;
    GameObject ObjectToPool;

    public void CreatePool(GameObject ObjectToPool, int numberOfObjects)
    {
        ObjectPool = new GameObject[numberOfObjects];
        this.ObjectToPool = ObjectToPool;
        for (int i = 0; i < ObjectPool.Length; i++)
        {
            ObjectPool[i] = Instantiate(ObjectToPool);
            ObjectPool[i].SetActive(false);
            
        }
    }
    public GameObject GetObject()
    {
        for (int i = 0; i < ObjectPool.Length; i++)
        {
            // A destroyed object tests false here, through Unity's bool conversion.
            if (ObjectPool[i])
            {
                if (!ObjectPool[i].activeSelf)
                {
                    ObjectPool[i].SetActive(true);
                    return ObjectPool[i];
                }
            }
            else
            {
                // A destroyed slot is refilled with an inactive copy, and the scan then looks at
                // that slot again.
                ObjectPool[i] = Instantiate(ObjectToPool);
                ObjectPool[i].SetActive(false);
                i--;
            }
        }
        return null;
    }
}
