/*
 * Shows one boxer stat as a label, a fill bar and a coloured value text. The constructor fixes
 * which stat is shown and finds the three child widgets. RefreshInfo takes that stat's localized
 * name and value from a BoxerContent and passes the value to SetInfo. SetInfo fills the bar with
 * the value divided by GameConfig.MAX_PROPERTY_VALUE and writes the value, coloured with
 * COLOR_PROPERTY, into a format string alongside the maximum.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// 拳手属性信息
/// </summary>
public class UiboxerPropertyInfo {
    private const string COLOR_PROPERTY = "#DE542AFF";
    public enum PropertyType//拳手属性
    {
        Vitality,//生命力
        Strength,//力量
        Stamina,//体力
        Speed//速度
    }
    private Text _txtPropertyName;//属性文本名字
    private Image _imgValueBar;//属性比值条
    private Text txtPropertyValue;//属性数值
    private PropertyType _propertyType;//拳手属性类型
    //构造函数
    /// <param name="root">根物体</param>
    /// <param name="propertyType">属性类型</param>
    public UiboxerPropertyInfo(Transform root, PropertyType propertyType)
    {
        _propertyType = propertyType;
        _imgValueBar = root.Find("Img_ValueBar").GetComponent<Image>();
        txtPropertyValue = root.Find("Txt_Value").GetComponent<Text>();
        _txtPropertyName = root.Find("Txt_Title").GetComponent<Text>();
    }
    /// <summary>
    /// 刷新属性信息
    /// </summary>
    public void RefreshInfo(BoxerContent boxerContent)
    {
        switch (_propertyType)
        {
            case PropertyType.Vitality:
                _txtPropertyName.text = LanguageManager.Instance.GetValue(1001002);
                SetInfo(boxerContent.Vitality);
                break;
            case PropertyType.Strength:
                _txtPropertyName.text = LanguageManager.Instance.GetValue(1001001);
                SetInfo(boxerContent.Strength);
                break;
            case PropertyType.Stamina:
                _txtPropertyName.text = LanguageManager.Instance.GetValue(1001003);
                SetInfo(boxerContent.Stamina);
                break;
            case PropertyType.Speed:
                _txtPropertyName.text = LanguageManager.Instance.GetValue(1001004);
                SetInfo(boxerContent.Speed);
                break;
        }
    }
    private void SetInfo(float propertyValue)
    {
        // The division is in float because propertyValue is float. For example, with a maximum of
        // 100, a value of 75 gives a fill of 0.75; Image.fillAmount clamps the result to the range
        // 0 to 1.
        _imgValueBar.fillAmount = propertyValue / GameConfig.MAX_PROPERTY_VALUE;
        string valueStr = UITools.SetTxtContentColor(COLOR_PROPERTY, propertyValue.ToString());
        txtPropertyValue.text = LanguageManager.Instance.GetValueToFormat(3001005, valueStr, GameConfig.MAX_PROPERTY_VALUE.ToString());
    }
}
