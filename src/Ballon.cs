using UnityEngine;

/// <summary>
/// The bubble: once active it floats up, carrying what it holds. An enemy carried out of the play
/// area dies there.
/// </summary>
public class Ballon : MonoBehaviour
{
    public GameObject ragdol;
    public bool isActive;
    public float riseSpeed = 4f;

    void Update()
    {
        if (isActive)
        {
            transform.position = transform.position + new Vector3(0, riseSpeed * Time.deltaTime, 0);
        }
    }

    public void activateBaloon()
    {
        isActive = true;
    }
}
