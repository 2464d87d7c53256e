/*
 * Paints every image in the first array with the first colour and every image in the second array
 * with the second.
 */
using UnityEngine;
using UnityEngine.UI;

public class KitColorer : MonoBehaviour
{
    public Image[] _primaryImages;
    public Image[] _secondaryImages;

    public void SetColors(Color color1, Color color2)
    {
        for (int i = 0; i < _primaryImages.Length; ++i)
        {
            _primaryImages[i].color = color1;
        }
      
        for (int i = 0; i < _secondaryImages.Length; ++i)
        {
            _secondaryImages[i].color = color2;
        }
    }  
}
