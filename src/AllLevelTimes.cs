using UnityEngine;
using UnityEngine.UI;

public class AllLevelTimes : MonoBehaviour
{
    // All levels time variables
    public Text level1Time;
    public Text level2Time;
    public Text level3Time;
    public Text level4Time;
    public Text total;

    void Start()
    {
        DisplayEndTimeOfEachLevel();
        CalculateAndDisplayTotalTimeForAllLevels(); 
    }

    /// <summary>
    /// Each label keeps its own text as a prefix and the stored time is appended after it.
    /// </summary>
    void DisplayEndTimeOfEachLevel()
    {
        // Display time of all levels
        level1Time.text = level1Time.text + GlobalControl.instance.levelsString[0]; 
        level2Time.text = level2Time.text + GlobalControl.instance.levelsString[1];
        level3Time.text = level3Time.text + GlobalControl.instance.levelsString[2];
        // Indexes 0 to 3 must already exist in levelsString, whose default length is zero, so the
        // array size has to be set to at least four in the inspector.
        level4Time.text = level4Time.text + GlobalControl.instance.levelsString[3];
    }

    void CalculateAndDisplayTotalTimeForAllLevels()
    {
        // Calculate total time of ALL the levels
        double _totalTime = 0; 
        // Each stored value is whole hundredths of a second, so the sum is too, and it is shown
        // as minutes, seconds and hundredths.
        for (int i = 0; i < GlobalControl.instance.levelsDouble.Length; i++)
        {
            _totalTime += GlobalControl.instance.levelsDouble[i]; 
        }

        // Display total time of ALL the levels
        total.text = total.text + Timer.MinutesSecondsHundredths(_totalTime);  
    }

}
