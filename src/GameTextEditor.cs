/*
 * Lets an inspector field edit entries of the shared GameText table. The edited string is written
 * back into the table only when the selected id changes.
 */
using UnityEngine;

public class GameTextEditor : MonoBehaviour {
    public enum_TextId en_CurentTextId;
    private enum_TextId en_OldTextId;
    public string s_CurentString;

	// Use this for initialization
    void Start()
    {
        en_CurentTextId = enum_TextId.T_GAME_TEXT_NULL;
        en_OldTextId = en_CurentTextId;
        s_CurentString = GameText.str_Text[(int)en_CurentTextId].sText;

    }
	
	// Update is called once per frame
	void Update () {

        if (en_OldTextId != en_CurentTextId)
        {
            // The edit goes into the previous id's slot before the new entry is loaded, so
            // switching ids commits it.
            GameText.str_Text[(int)en_OldTextId].sText = s_CurentString;
            en_OldTextId = en_CurentTextId;
            s_CurentString = GameText.str_Text[(int)en_CurentTextId].sText;
        }
	}
}
