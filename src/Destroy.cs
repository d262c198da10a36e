using UnityEngine;
/// <summary>
/// Destroy after lifetime seconds automatically while instantiating
/// </summary>
public class Destroy : MonoBehaviour
{
    public float lifetime;

    void Awake()
    {
        // A lifetime of 0 destroys the object at the end of the current frame.
        Destroy(gameObject, lifetime);
    }
}
