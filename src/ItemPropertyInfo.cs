using UnityEngine.UI;

/// <summary>
/// One stat line of a shop row: the stat's name and the bonus the item adds to it.
/// </summary>
public class ItemPropertyInfo
{
    private Text _txtName;
    private Text _txtValue;

    public ItemPropertyInfo(Text txtName, Text txtValue)
    {
        _txtName = txtName;
        _txtValue = txtValue;
    }

    /// <summary>
    /// Shows the stat as "name  +value". A value of 0 marks an unused slot and blanks both texts.
    /// </summary>
    public void ShowTxt(PropertyType type, int value)
    {
        if (value == 0)
        {
            _txtName.text = string.Empty;
            _txtValue.text = string.Empty;
            return;
        }
        switch (type)
        {
            case PropertyType.Vitality:
                _txtName.text = LanguageManager.Instance.GetValue(1001002);
                break;
            case PropertyType.Strength:
                _txtName.text = LanguageManager.Instance.GetValue(1001001);
                break;
            case PropertyType.Stamina:
                _txtName.text = LanguageManager.Instance.GetValue(1001003);
                break;
            case PropertyType.Speed:
                _txtName.text = LanguageManager.Instance.GetValue(1001004);
                break;
        }
        _txtValue.text = "+" + value;
    }
}
