/*
 * Unity component holding two inspector-assigned Text fields; its Start is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataTest : MonoBehaviour
{
    [SerializeField] private Text _textBox;
    [SerializeField] private Text _textBoxWriteResult;
    void Start ()
    {
       
    }
}
