using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bar image filled from the left by its width: a fill of 1 is the full width given.
/// </summary>
public class FilledHorizontalImgBar
{
    private Image _img;
    private float _width;

    public FilledHorizontalImgBar(Image img, float width)
    {
        _img = img;
        _width = width;
    }

    /// <summary>
    /// Sets the bar to amount (0..1) of the full width.
    /// </summary>
    public void SetFillAmount(float amount)
    {
        RectTransform rect = _img.rectTransform;
        rect.sizeDelta = new Vector2(_width * amount, rect.sizeDelta.y);
    }
}
