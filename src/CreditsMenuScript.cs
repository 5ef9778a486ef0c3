/*
 * Loads the Main_Menu scene when a touch begins inside this object's GUIText screen rectangle;
 * every touch that begins this frame is tested.
 */
using UnityEngine;

public class CreditsMenuScript : MonoBehaviour
{
	public void Update()
	{
		int i = 0;
		while (i < Input.touchCount)
		{
			if (Input.touches[i].phase == TouchPhase.Began)
			{
				this.MouseClicked(Input.touches[i].position);
			}
			i++;
		}
	}

	public void MouseClicked(Vector2 Pos)
	{
		if (base.guiText.GetScreenRect().Contains(Pos))
		{
			Application.LoadLevel("Main_Menu");
		}
	}
}
