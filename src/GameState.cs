using UnityEngine;

/// <summary>
/// The state of play handed to ad engagement.
/// </summary>
public class GameState : MonoBehaviour
{
}
