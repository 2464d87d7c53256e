using System.Collections.Generic;
using UnityEngine;

// A plain scrolling list: the caller makes each row and hands it in; the list keeps the rows under its content.
public class ScrollList : MonoBehaviour
{
    public RectTransform _content;

    private List<GameObject> _items = new List<GameObject>();

    private Transform GetContent()
    {
        return _content != null ? _content : transform;
    }

    public void AddItem(GameObject item)
    {
        Transform content = GetContent();
        if (item.transform.parent != content)
        {
            item.transform.SetParent(content, false);
        }
        _items.Add(item);
    }

    public int Count()
    {
        return _items.Count;
    }

    public GameObject GetItem(int index)
    {
        return _items[index];
    }

    // destroyItems false only forgets the rows (a caller that pools its rows keeps them)
    public void ClearList(bool destroyItems = true)
    {
        if (destroyItems)
        {
            for (int i = _items.Count - 1; i >= 0; i--)
            {
                if (_items[i] != null)
                {
                    Destroy(_items[i]);
                }
            }
        }
        _items.Clear();
    }
}
