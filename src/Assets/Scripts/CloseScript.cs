/*
 * Exit quits the running application through Application.Quit; the editor ignores it.
 */
using UnityEngine;

public class CloseScript : MonoBehaviour
{
    public void Exit()
    {
        Application.Quit();
    }

}
