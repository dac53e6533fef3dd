/*
 * Shows the chosen ante: ShowAnteValue truncates the slider value to an index into the markers and
 * writes that amount into the label, e.g. value 3 shows 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnteSliderAnimationScript : MonoBehaviour
{
    public Slider anteSlider;
    public int anteValueMax = 1000;
    public int[] anteSliderMarkers = new int[] { 10, 25, 50, 100 };
    public int anteValue;
    public Text anteCurrentValueText;
    public GameObject handle;
    public int handlePosX;
    public int handlePoxY;

    public void ShowAnteValue()
    {
        anteValue = anteSliderMarkers[((int)anteSlider.value)];
        anteCurrentValueText.text = string.Format("{0}", anteValue);
    }
}
