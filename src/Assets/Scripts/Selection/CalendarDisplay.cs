/*
 * Animates a horizontal strip of day cards while the game advances through dates, sliding one day
 * left for each date change. BringIn lays out the strip with yesterday first and today enlarged,
 * and its completion starts the game advancing. DateChanged moves a target index, and Update
 * tweens the active card toward it one step at a time, recycling the card that scrolls off the
 * left onto the right end. Input stays locked from BringIn until Finish has been called and the
 * strip has caught up; then Exit dismisses the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;

public class CalendarDisplay : BasePanel
{
	[SerializeField]private float _dayLength = 0.25f;
	[SerializeField]private CalendarEntry[] _entries;
    [SerializeField]private Text _monthText;

	/// <summary>
	/// Ring indices into _entries: the card enlarged before the current tween, the card enlarged
	/// now, and the card the dates have reached. All three wrap around the entry count.
	/// </summary>
	private int _lastActiveIndex = 1;
	private int _activeIndex = 1;
	private int _targetIndex = 1;

	[SerializeField]public Tweener.Type _tweenType;

	private DateTime _displayDate;
	private DateTime _currentDate;

	private bool _tweening = false;
	public RectTransform _calendarContainer;
	private float _tweenProgress = 0;
	private float _lastTweenProgress = 0;
	private float _tweenDuration = 0;
	private float _contWidth;
	private float _contHeight;
	private float _standardHeight;
	private float _selectedHeight;
	private float _standardWidth;
	private float _selectedWidth;

	private bool _readyForExit = false;

	public Newspaper newsPaper;

	private bool _exiting = false;


	public static bool _isActive = false;

	private void OnEnable()
	{
		DateManager.DateChanged += DateChanged;
	}

	private void OnDisable()
	{
		DateManager.DateChanged -= DateChanged;
	}

	override public void BringIn(bool calledByManager)
	{
        _isActive = true;
		base.BringIn(calledByManager);
		if(calledByManager)
		{
			UIManager.Instance.LockInput();
			_contWidth = _calendarContainer.rect.width;
			_contHeight = _calendarContainer.sizeDelta.y;
		
			//entries are 1/5.25th of the screen, but today's is 1.25 times bigger than the other days
			_standardHeight = _contHeight * 3/4;
			// Today's card fills the container height; the other cards take three quarters of it.
			_selectedHeight = _contHeight;

			// For example, a 1050-wide container gives 200-wide cards and a 250-wide card for
			// today.
			_standardWidth = _contWidth / 5.25f;
			_selectedWidth = _standardWidth * 1.25f;

			_lastActiveIndex = 1;
			_activeIndex = 1;
			_targetIndex = 1;

			_tweenProgress = 0;
			_tweenDuration = 0;

			_readyForExit = false;
			_exiting = false;

			float pos = 0;

			
			DateTime tempDate = DateManager.GetDate();
			_monthText.text = tempDate.ToString("MMMM yyyy");
			// Starts one day back because entry 0 shows yesterday and entry 1, the active index,
			// shows today.
			tempDate = tempDate.AddDays(-1);
			for(int i = 0; i < _entries.Length; i++)
			{
				if(i != _activeIndex)
				{
					_entries[i].SetPosition(new Vector2(pos,0));
					_entries[i].SetSize(new Vector2(_standardWidth, _standardHeight));
					pos += _standardWidth;
				}
				else
				{
					_entries[i].SetPosition(new Vector2(pos,0));
					_entries[i].SetSize(new Vector2(_selectedWidth, _selectedHeight));
					pos += _selectedWidth;
				}

				_entries[i].SetDate(tempDate);
				tempDate = tempDate.AddDays(1);
				
			}
		}
	}
	public override void BringInCompleteEvent()
	{
		base.BringInCompleteEvent();
		GameController.Instance.Advance();
	}

	public void Finish()
	{
		_readyForExit = true;
	}

	void DateChanged()
	{
		// Only the target moves here; Update steps the active index to follow, one card per tween.
		_targetIndex++;
		if (_targetIndex >= _entries.Length)
			_targetIndex = 0;

		// Diagnostic only: logs when a date arrives mid-tween or the target gets more than one
		// card ahead, but the step still counts.
		if(_targetIndex > _activeIndex + 1 || _tweening)
			Debug.LogError("Skipped an anim");
	}

	override public void Update ()
	{
        if( IsActive() && !_exiting)
		{
            // A click asks the game to stop advancing; the tween in progress still finishes.
            if(Input.GetMouseButtonDown(0))
            {
                GameController.Instance.HaltAdvance();
            }

			if(_tweening)
			{
				_tweenDuration += Time.deltaTime;
				if(_tweenDuration > _dayLength)
				{
					_tweenDuration = _dayLength;
					_tweening = false;
				}

				_tweenProgress = Tweener.Tween(_tweenType, _tweenDuration, 0 , 1, _dayLength, 0, 0);

				for (int i = 0; i < _entries.Length; i++)
				{
					if(i == _activeIndex)
					{
						// Moves by the progress gained since the last frame, so over a whole tween
						// the active card shifts left by one selected width and the other cards by
						// one standard width.
						_entries[i].Move(new Vector2((_tweenProgress - _lastTweenProgress) * -_selectedWidth, 0));
						_entries[i].SetSize(new Vector2(_standardWidth + (_selectedWidth - _standardWidth) * _tweenProgress , _standardHeight + (_selectedHeight - _standardHeight) * _tweenProgress));
					}
					else
					{

						if(i == _lastActiveIndex)
						{
							_entries[i].SetSize(new Vector2(_standardWidth + (_selectedWidth - _standardWidth) * (1 - _tweenProgress) , _standardHeight + (_selectedHeight - _standardHeight) * (1 - _tweenProgress)));
						}
						_entries[i].Move(new Vector2((_tweenProgress - _lastTweenProgress) * -_standardWidth, 0));
					}
				}

				_lastTweenProgress = _tweenProgress;
				if(!_tweening)
				{
					// After the step, the card two behind the new active one has scrolled off the
					// left. It is placed to the right of the card before it in ring order and
					// given the next date; with 7 cards and active 2, card 0 goes after card 6.
					int index = _activeIndex - 2;

					if(index < 0)
						index += _entries.Length;

					int prevIndex = index - 1;

					if(prevIndex < 0)
						prevIndex += _entries.Length;



					_entries[index].SetPosition(new Vector2(_entries[prevIndex].GetPosition().x + _standardWidth,0));
					_entries[index].SetDate(_entries[prevIndex]._date.AddDays(1));

                    // The game resumes advancing only once the strip has settled.
                    GameController.Instance.ResumeAdvance();


					DateTime current = DateManager.GetDate();
					if(_entries[_activeIndex]._date.Date != current.Date)
					{
						Debug.LogError("El Problemo");
					}

					

					_monthText.text = current.ToString("MMMM yyyy");
				}
			}
			else
			{
				if(_targetIndex != _activeIndex)
				{
					_lastActiveIndex = _activeIndex;
					_activeIndex++;
					if(_activeIndex >= _entries.Length)
						_activeIndex -= _entries.Length;
					_tweening = true;
					_tweenProgress = 0;
					_lastTweenProgress = 0;
					_tweenDuration = 0;
				}
				else 
				{
					// Exit starts only once Finish was called and no step is pending, so the last
					// date is shown before dismissal.
					if(_readyForExit)
					{
						_exiting = true;
						StartCoroutine(Exit());
					}
				}
			}
		}
	}

	IEnumerator Exit()
	{
		yield return new WaitForSeconds(0.3f);
		Dismiss();

		UIManager.Instance.UnlockInput();

	}

	public override void DismissCompleteEvent()
	{
		base.DismissCompleteEvent();
		_isActive = false;
		
		if(GameController.Instance._awaitingRating)
		{
			GameController.Instance._awaitingRating = false;
		}


		TickerTapeList.ShowNextMessage();
		
	}

	private void RatingCallback()
	{
		TickerTapeList.ShowNextMessage();
	}
}
