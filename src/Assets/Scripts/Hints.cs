/*
 * Shows one randomly chosen localized hint in a UI Text when the component starts. Start draws a
 * number from 1 to 25 and assigns the matching I2 Localization hint string, so the hint is read in
 * whatever language is active at that moment. The hint then stays fixed unless Start is called
 * again, since it is public.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hints : MonoBehaviour
{
    /// <summary>
    /// The label that receives the hint. It has to be assigned before Start runs, because every
    /// branch writes to it.
    /// </summary>
    public Text _hintText;
    private int message;
    public void Start()
    {
        // Integer Random.Range excludes its upper bound, so random is always 1 to 25 and exactly
        // one branch below matches. For example, a draw of 7 shows Hints7.
        int random = Random.Range(1, 26);
        if(random == 1)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints1;
        }
        if (random == 2)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints2;
        }
        if (random == 3)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints3;
        }
        if (random == 4)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints4;
        }
        if (random == 5)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints5;
        }
        if (random == 6)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints6;
        }
        if (random == 7)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints7;
        }
        if (random == 8)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints8;
        }
        if (random == 9)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints9;
        }
        if (random == 10)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints10;
        }
        if (random == 11)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints11;
        }
        if (random == 12)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints12;
        }
        if (random == 13)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints13;
        }
        if (random == 14)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints14;
        }
        if (random == 15)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints15;
        }
        if (random == 16)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints16;
        }
        if (random == 17)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints17;
        }
        if (random == 18)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints18;
        }
        if (random == 19)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints19;
        }
        if (random == 20)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints20;
        }
        if (random == 21)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints21;
        }
        if (random == 22)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints22;
        }
        if (random == 23)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints23;
        }
        if (random == 24)
        {
            _hintText.text = I2.Loc.ScriptLocalization.Hints24;
        }
        if (random == 25)
        {
            // This is the last branch. Adding a hint means adding a branch and raising the upper
            // bound in the Range call above by one, so the new number can be drawn.
            _hintText.text = I2.Loc.ScriptLocalization.Hints25;
        }
    }
}
