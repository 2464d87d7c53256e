/*
 * Declares a named callback pair for mail actions and an empty base component for mail body
 * layouts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailAction
{
    public string _name;
    public System.Action _action;
}
public class MailBodyOption : MonoBehaviour
{
}
