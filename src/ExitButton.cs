/*
 * Button handler that quits the application; in the editor the call does nothing.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {

public void Exit()
{
Application.Quit();
}

}
