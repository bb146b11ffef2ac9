/*
 * During Awake, shows only the child of the object tagged CharacterContainer whose index equals
 * the session's CharacterId and hides the rest. Start then sends the CharacterModel components
 * found under that child in a CharacterSelectedMessage.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeControl;

public class SessionModelController : MonoBehaviour
{
    protected GameObject CharactersGameObject;
    protected GameObject activeCharacter;
    
    void Awake()
    {
        CharactersGameObject = GameObject.FindGameObjectWithTag("CharacterContainer");
        if (CharactersGameObject != null)
        {
            for (int i = 0; i < CharactersGameObject.transform.childCount; i++)
            {
                GameObject go = CharactersGameObject.transform.GetChild(i).gameObject;
                // Example: with CharacterId 2 and four children, the third child is shown. An id
                // at or beyond the child count shows none, and Start logs an error.
                if (i == SessionModel.Instance.CharacterId)
                {
                    go.SetActive(true);
                    this.activeCharacter = go;
                }
                else
                {
                    go.SetActive(false);
                }
            }
        }
        else
        {
            Debug.LogError("Did not find GameObject with Tag CharacterContainer. Please setup correctly.");
        }
    }

    // Use this for initialization
    void Start ()
    {
		if (activeCharacter != null)
        {
            // Sending in Start means that listeners which subscribed in their Awake receive it.
            List<CharacterModel> characterModels = new List<CharacterModel>(activeCharacter.GetComponentsInChildren<CharacterModel>());
            Message.Send<CharacterSelectedMessage>(new CharacterSelectedMessage(characterModels));
        } else
        {
            Debug.LogError("Active character is null.");
        }
    }
}
