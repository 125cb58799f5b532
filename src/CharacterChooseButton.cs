/*
 * Receives the click message and takes no action on it.
 */
using UnityEngine;

public class CharacterChooseButton : MonoBehaviour {

	void OnClick()
	{
	}
}
