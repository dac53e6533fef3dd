/*
 * Toggles a selection marker when this object is clicked: clicking a marked card hides its marker,
 * while clicking an unmarked one hides all five counters first and then shows its own.
 */
using UnityEngine;

public class CardChoise : MonoBehaviour
{
    public SpriteRenderer myCounter;
    public SpriteRenderer counter1;
    public SpriteRenderer counter2;
    public SpriteRenderer counter3;
    public SpriteRenderer counter4;
    public SpriteRenderer counter5;
    private bool isChoise;
    public void OnMouseDown()
    {
        if (myCounter.gameObject.activeSelf)
        {
            myCounter.gameObject.SetActive(false);
            isChoise = false;
        }
        else
        {
            counter1.gameObject.SetActive(false);
            counter2.gameObject.SetActive(false);
            counter3.gameObject.SetActive(false);
            counter4.gameObject.SetActive(false);
            counter5.gameObject.SetActive(false);
            myCounter.gameObject.SetActive(true);
            isChoise = true;
        }
        

    }
}
