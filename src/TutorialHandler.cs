using UnityEngine;

/// <summary>
/// Shows a level's tutorial one step at a time: step n is the handler's child n - 1. A tutorial
/// already played is not shown again.
/// </summary>
public class TutorialHandler : MonoBehaviour
{
    public int level;
    private int currentStep = 1;

    void Start()
    {
        if (PreferenceManager.getHasTutorialPlayed(level))
        {
            gameObject.SetActive(false);
            return;
        }
        showStep(currentStep);
    }

    /// <summary>
    /// Step n is done: shows step n + 1.
    /// </summary>
    public void moveNext(int step)
    {
        showStep(step + 1);
    }

    public int getCurrentStep()
    {
        return currentStep;
    }

    public void reset()
    {
        showStep(1);
    }

    private void showStep(int step)
    {
        currentStep = step;
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i == step - 1);
        }
    }
}
