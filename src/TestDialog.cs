/*
 * Test dialog that finds a Button and a Text under its panel in Init. It logs a message when the
 * button is clicked and writes fixed text into the Text each time the dialog has been shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestDialog : BaseDialog<TestDialog>
{
    private Button _btnTest;
    private Text _txtTest;

	public TestDialog()
	{

	}
    public override void Init()
	{
		base.Init();
        _btnTest = PanelTran.Find("Button").GetComponent<Button>();
        _txtTest = PanelTran.Find("Text").GetComponent<Text>();
        _btnTest.onClick.AddListener(OnBtnClick);
	}

	public override void AfterShow()
	{
       base.AfterShow();
       _txtTest.text = "12312sdds";
	}

    public override void AfterHide()
	{
		base.AfterHide();
	}

    private void OnBtnClick()
    {
        Debug.Log("anniu dasdasdasdasdasd");
    }
}
