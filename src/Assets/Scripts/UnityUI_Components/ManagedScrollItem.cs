/*
 * Contract ManagedScrollList uses to position, fill and remove its rows.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(RectTransform))]
public abstract class ManagedScrollItem : MonoBehaviour
{
    public abstract RectTransform GetRect();

    public abstract void UpdateData<T>(T data);

    public abstract void Destroy();
}
