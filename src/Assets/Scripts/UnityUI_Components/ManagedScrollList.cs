/*
 * A ScrollRect that builds its rows from _entryPrefab and, in vertical mode, recycles a fixed set
 * of them over a longer data list. SetListData stores the data, creates at most _maxItemCount rows
 * and stacks them through AddItem. OnListMoved runs on every scroll change; it moves the row that
 * passed a cutoff to the other end, loads the next or previous entry into it, and shifts content
 * back by one row. _startIndex and _endIndex give the data range held by rows, and _topElement and
 * _bottomElement index the rows as a ring.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Mask))]
[RequireComponent(typeof(Image))]
public class ManagedScrollList : ScrollRect
{
    public enum ScrollDirection
    {
        Horizontal,
        Vertical
    };

    public ScrollDirection _direction;
    public float _padding = 0f;
    public float _additionalItemSpacing = 0f;

    /// <summary>
    /// _listItems holds the live rows, and _listData holds every entry; rows show only the entries
    /// from _startIndex to _endIndex.
    /// </summary>
    private List<ManagedScrollItem> _listItems = new List<ManagedScrollItem>();
    private List<IListData> _listData = new List<IListData>();

    private int _maxItemCount;

    public ManagedScrollItem _entryPrefab;

    private float _currentListLength = 0f;

    private int _startIndex;
    private int _endIndex;
    private int _topElement;
    private int _bottomElement;
    private float _upperCutoff;
    private float _lowerCutoff;

    private bool _initialised = false;
    /// <summary>
    /// elementSize is one row's length on the scroll axis plus the extra spacing; Initialise takes
    /// it from the prefab, and recycling moves rows by exactly this amount.
    /// </summary>
    private float elementSize;

    private PointerEventData _dragStart;
    private bool _dragging;

    /// <summary>
    /// Counts rows, not data entries; after SetListData it is at most _maxItemCount even when there
    /// is more data.
    /// </summary>
    public int Count()
    {
        return _listItems.Count;
    }

    public void SetListData<T>(List<T> data)
    {
        Initialise();

        _listData = data.Cast<IListData>().ToList();

        ClearList(true);

        // A null entry is removed from the data, and the index steps back so the entry that moved
        // into its slot is checked as well. Row creation stops at _maxItemCount, and the remaining
        // data is reached only by recycling.
        for (int a = 0; a < _listData.Count && a < _maxItemCount; a++)
        {
            if (_listData[a] != null)
            {
                ManagedScrollItem item = Instantiate(_entryPrefab);
                item.UpdateData(_listData[a]);
                AddItem(item);
            }
            else
            {
                _listData.RemoveAt(a);
                a--;
            }
        }

        // All new rows are in data order, so the last row is both the bottom of the ring and the
        // end of the shown range.
        _bottomElement = _listItems.Count - 1;
        _startIndex = 0;
        _endIndex = _bottomElement;
    }


    protected override void Awake()
    {
        base.Awake();

        Initialise();
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        Initialise();
    }



    private void Initialise(bool force = false)
    {
        // The guard stops OnListMoved being added as a listener again across Awake, OnEnable and
        // SetListData. It stays unset while the prefab or its rect is missing, so later calls try
        // again.
        if (_initialised && !force)
            return;
        
        if (_entryPrefab == null || _entryPrefab.GetRect() == null)
            return;

        if (content == null)
        {
            content = new GameObject().AddComponent<RectTransform>();
        }

        switch (_direction)
        {
            case ScrollDirection.Horizontal:
                vertical = false;
                horizontal = true;

                content.anchorMax = new Vector2(0f, 0.5f);
                content.anchorMin = new Vector2(0f, 0.5f);
                content.pivot = new Vector2(0f, 0.5f);

                elementSize = _entryPrefab.GetRect().rect.width + _additionalItemSpacing;
                // _maxItemCount is the number of whole rows that fit the viewport plus four spare:
                // a 500-wide viewport with 100-wide elements gives 9.
                _maxItemCount = (int)(viewport.rect.width / elementSize) + 4;

                // The horizontal cutoffs form a band _maxItemCount elements wide, centred on the
                // viewport's world x position.
                _upperCutoff = (viewport.position.x) - (elementSize * ((float)_maxItemCount / 2f));
                _lowerCutoff = _upperCutoff + (elementSize * _maxItemCount);
                break;

            case ScrollDirection.Vertical:
                vertical = true;
                horizontal = false;

                elementSize = _entryPrefab.GetRect().rect.height + _additionalItemSpacing;
                _maxItemCount = (int)(viewport.rect.height / elementSize) + 4;

                // With 100-unit elements, vertical recycling starts when content y rises above 300
                // or falls below 100.
                _upperCutoff = elementSize * 3;    //3 elements down
                _lowerCutoff = elementSize * 1;    //1 elements down
                break;
        }

        content.name = "ListContents";
        content.SetParent(transform);

        content.sizeDelta = Vector2.zero;

        content.localScale = Vector3.one;
        content.localPosition = Vector3.zero;
        content.anchoredPosition = Vector2.zero;


        onValueChanged.AddListener(OnListMoved);

        // _currentListLength is the next free offset along the scroll axis; starting it at
        // _padding leaves that gap before the first row.
        _currentListLength = _padding;
        _initialised = true;
    }

    public void AddItem(ManagedScrollItem newItem)
    {
        RectTransform rect = newItem.GetRect();
        if (rect != null)
        {
            _listItems.Add(newItem);
            rect.SetParent(content.transform);
            rect.localScale = Vector3.one;
            rect.localPosition = Vector3.zero;

            switch (_direction)
            {
                case ScrollDirection.Horizontal:
                    rect.anchorMax = new Vector2(0f, 0.5f);
                    rect.anchorMin = new Vector2(0f, 0.5f);
                    rect.pivot = new Vector2(0f, 0.5f);

                    // Rows sit left-anchored at the running length, and the content width adds
                    // _padding once more at the end, so the padding appears on both sides.
                    rect.anchoredPosition = new Vector2(_currentListLength, 0);
                    _currentListLength += rect.sizeDelta.x + _additionalItemSpacing;
                    content.sizeDelta = new Vector2(_currentListLength + _padding, 0);
                    break;

                case ScrollDirection.Vertical:

                    rect.anchorMax = new Vector2(rect.anchorMax.x, 1);
                    rect.anchorMin = new Vector2(rect.anchorMin.x, 1);
                    rect.pivot = new Vector2(rect.pivot.x, 1);

                    // Rows hang from the top at minus the running length and stretch to the
                    // content width through zero side offsets. With padding 10, row height 90 and
                    // spacing 10, the first row sits at y -10 and the second at -110, and the
                    // content is 220 high after two rows.
                    rect.anchoredPosition = new Vector2(0, -_currentListLength);
                    rect.offsetMin = new Vector2(0f, rect.offsetMin.y);
                    rect.offsetMax = new Vector2(0, rect.offsetMax.y);


                    _currentListLength += rect.sizeDelta.y + _additionalItemSpacing;
                    content.sizeDelta = new Vector2(0, _currentListLength + _padding);
                    break;
            }
        }
        else
        {
            Debug.LogError("Trying to add none UI item to scroll list");
        }
    }


    #region Callbacks
    public void OnListMoved(Vector2 moveDelta)
    {
        switch (_direction)
        {
            case ScrollDirection.Horizontal:
                // Horizontal lists are not recycled here; passing the upper cutoff just logs a
                // message.
                if(content.anchoredPosition.x < _upperCutoff)
                {
                    Debug.Log("Beyond Upper Cutoff");
                    return;
                }
                break;

            case ScrollDirection.Vertical:
                // Content has scrolled past the upper cutoff and there is data after _endIndex.
                // The top row becomes the new bottom row, one element below the old bottom, and
                // takes the entry after _endIndex.
                if (content.anchoredPosition.y > _upperCutoff && _endIndex < _listData.Count-1)
                {
                    _listItems[_topElement].GetRect().anchoredPosition = new Vector2(0, _listItems[_bottomElement].GetRect().anchoredPosition.y - elementSize);
                    _startIndex++;
                    _endIndex++;
                    _listItems[_topElement].UpdateData(_listData[_endIndex]);
                    _bottomElement = _topElement;

                    _topElement++;
                    if(_topElement >= _listItems.Count)
                    {
                        _topElement = 0;
                    }

                    // Every row moves up one element and content moves down by the same amount.
                    // The view stays the same, but content y returns inside the band: 310 becomes
                    // 210 with 100-unit elements.
                    for(int a = 0; a < _listItems.Count; a++)
                    {
                        _listItems[a].GetRect().anchoredPosition = new Vector2(0, _listItems[a].GetRect().anchoredPosition.y + elementSize);
                    }

                    content.anchoredPosition = new Vector2(0, content.anchoredPosition.y - elementSize);

                    // Restarting the drag from the current pointer makes ScrollRect measure
                    // further drag movement from the shifted content position, not from where the
                    // drag began.
                    if (_dragging)
                    {
                        _dragStart.position = Input.mousePosition;
                        OnBeginDrag(_dragStart);
                    }
                }
                else if(content.anchoredPosition.y < _lowerCutoff && _startIndex > 0)
                {
                    _listItems[_bottomElement].GetRect().anchoredPosition = new Vector2(0, _listItems[_topElement].GetRect().anchoredPosition.y + elementSize);
                    _startIndex--;
                    _endIndex--;
                    _listItems[_bottomElement].UpdateData(_listData[_startIndex]);
                    _topElement = _bottomElement;

                    _bottomElement--;
                    if(_bottomElement < 0)
                    {
                        _bottomElement = _listItems.Count - 1;
                    }

                    for (int a = 0; a < _listItems.Count; a++)
                    {
                        _listItems[a].GetRect().anchoredPosition = new Vector2(0, _listItems[a].GetRect().anchoredPosition.y - elementSize);
                    }

                    content.anchoredPosition = new Vector2(0, content.anchoredPosition.y + elementSize);

                    if (_dragging)
                    {
                        _dragStart.position = Input.mousePosition;
                        OnBeginDrag(_dragStart);
                    }
                }
                break;
        }
    }
    #endregion


    protected override void LateUpdate()
    {
        base.LateUpdate();
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        // The event is kept so OnListMoved can issue it again with an updated position while a
        // drag is under way.
        _dragStart = eventData;
        _dragging = true;
        base.OnBeginDrag(eventData);
    }
    
    public override void OnEndDrag(PointerEventData eventData)
    {
        _dragging = false;
        base.OnEndDrag(eventData);
    }

    public void ClearList(bool destroyItems = true)
    {
        // With destroyItems false, the rows are only dropped from the list and stay in the
        // hierarchy under content.
        if (destroyItems)
        {
            for (int a = _listItems.Count - 1; a >= 0; a--)
            {
                _listItems[a].Destroy();
                _listItems.RemoveAt(a);
            }
        }
        else
        {
            for (int a = _listItems.Count - 1; a >= 0; a--)
            {
                _listItems.RemoveAt(a);
            }
        }

        // Resets content and every index so the next AddItem starts at _padding; _listData is left
        // as it is.
        if (content == null)
        {
            content = new GameObject().AddComponent<RectTransform>();
        }

        content.sizeDelta = Vector2.zero;
        content.localScale = Vector3.one;
        content.localPosition = Vector3.zero;
        content.anchoredPosition = Vector2.zero;



        _currentListLength = _padding;

        _topElement = 0;
        _bottomElement = 0;
        _startIndex = 0;
        _endIndex = 0;
    }
}
