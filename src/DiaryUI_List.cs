/*
 * Wires the inherited UIGroup's three sub buttons and the inherited UIToggleGroup's home event to
 * handlers declared in this class, which take no action as shown.
 */
using UnityEngine;

public class DiaryUI_List : ShopUI_Sub_List {

	// Use this for initialization
	void Start () 
	{
		UIHelper.RegisterUIButtonHandler(UIGroup.Sub1Btn, gameObject, OnSub1BtnEvent, UIButtonMessage.Trigger.OnClick);
		UIHelper.RegisterUIButtonHandler(UIGroup.Sub2Btn, gameObject, OnSub2BtnEvent, UIButtonMessage.Trigger.OnClick);
		UIHelper.RegisterUIButtonHandler(UIGroup.Sub3Btn, gameObject, OnSub3BtnEvent, UIButtonMessage.Trigger.OnClick);
		UIToggleGroup.OnHomeEvent += OnHomGroupEvent;
	}


    private void OnHomGroupEvent()
    {
    }

    // Update is called once per frame
    void Update () 
	{
	
	}

    void OnSub1BtnEvent(GameObject Obj)
    {
    }

    void OnSub2BtnEvent(GameObject Obj)
    {
    }

    void OnSub3BtnEvent(GameObject Obj)
    {

    }
}
