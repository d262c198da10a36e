using UnityEngine;

/// <summary>
/// Screen resolution handler help us to set the resolution height and width of the running device.
/// </summary>
public class ScreenResolutionHandler : MonoBehaviour {

    /// <summary>
    /// Up controls the boundaries of the game.
    /// </summary>
    public Transform up;
    /// <summary>
    /// Down controls the boundaries of the game.
    /// </summary>
    public Transform down;
    /// <summary>
    /// Left controls the boundaries of the game.
    /// </summary>
    public Transform left;
    /// <summary>
    /// Right controls the boundaries of the game.
    /// </summary>
    public Transform right;

    /// <summary>
    /// The screen world width. In Unity World points
    /// </summary>
    public static float screenWorldWidth = 0;

    /// <summary>
    /// The screen world height.In Unity World points
    /// </summary>
    public static float screenWorldHeight;

    /// <summary>
    /// The default ratio.
    /// </summary>
    private float defaultRatio = (Constant.SCREEN_WIDTH / Constant.SCREEN_HEIGHT);

    /// <summary>
    /// Initializes this instance of the class.
    /// </summary>
    public void Start()
    {
 		// Stretches X by the device aspect over the design aspect; for example, a 16:9 screen
 		// against a 4:3 design gives 1.778 / 1.333 ≈ 1.33.
 		float currentRatio =(float)Screen.width / (float)Screen.height;
        Vector3 ls = transform.localScale;
        transform.localScale = new Vector3(currentRatio / defaultRatio, ls.y, ls.z);
        
        // Runs after scaling, so the boundary markers are measured at their stretched positions.
        CalculateWorldDimensions();
    }

    /// <summary>
    /// Calculates the world dimensions.
    /// </summary>
    private void CalculateWorldDimensions()
    {
        // The static sizes are written only when all four markers are set; otherwise they keep
        // their earlier values.
        if (up != null && down != null && left != null && right != null)
        {
            screenWorldWidth = Mathf.Abs(right.position.x - left.position.x);
            screenWorldHeight = Mathf.Abs(up.position.y - down.position.y);
        }
	}

}
