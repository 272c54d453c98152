/*
 * Keeps a list of dated city events and, on each scene change, starts the first one whose date has
 * been reached, playing its sound and handing a show time to the game manager. While the game
 * manager's presenting flag is on, OnGUI draws a full-screen background, the event picture and a
 * caption. _eventHappenning points at the list entry itself, so that entry's _itStarted flag
 * blocks further starts until _CancelAllEvents clears every flag.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CityEventData
{
    public string _alias = string.Empty;

    /// <summary>
    /// Compared by year, month and day; the year is ignored when _everyYear is set.
    /// </summary>
    public _CalendarInGame _dateToStart;

    public bool _everyYear;
    public _eCityEvents _eventType;

    public bool _itStarted;

    public Texture2D _eventPicture;
    public AudioClip _eventSound;

    public int _eventTextId;
    /// <summary>
    /// -1 means there is no second caption part.
    /// </summary>
    public int _eventTextId2 = -1;

    /// <summary>
    /// Manual events are skipped by the date check, start only through _ForceStartEvent, and drop
    /// the header line from the caption.
    /// </summary>
    public bool _mustBeManuallyCalled;

    /// <summary>
    /// A blank entry of type none serves as the "no event" placeholder.
    /// </summary>
    public CityEventData() { _eventType = _eCityEvents.none; }
}



public class CityEventsManager : MonoBehaviour 
{
    #region Variables
    public List<CityEventData> _cityEventsList;
    public CityEventData _eventHappenning;

    public AudioObjConfig _eventSoundSource;
    
    public GUISkin gui1;
    public Texture2D _bgPicture;
    public float _eventShowTimer = 8;

    private static CityEventsManager instance;
    #endregion

    public static CityEventsManager Instance { get { return instance; } }


    #region GameManager
    private void OnEnable() { GameManager._OnSceneChanged += _OnSceneCheck; }
    private void OnDisable() { GameManager._OnSceneChanged -= _OnSceneCheck; }


    private void Awake()
    {
        // Any later copy destroys itself; the first one survives scene loads and keeps its event
        // state.
        if (instance != null) { Destroy(gameObject); }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

            _eventHappenning = new CityEventData();
        }
    }


    private void OnGUI()
    {
        _Gui_ShowEventPictures();
    }


    #region Checker
    private void _OnSceneCheck()
    {
        _CheckNextEvent();
    }


    private void _Gui_ShowEventPictures() 
    { 
        if (GameManager.Instance._cityEventPresenting) 
        {
            GUI.skin = gui1;
            GUI.depth = -10;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _bgPicture);

            Texture2D tempTexture = _eventHappenning._eventPicture;
            // Centres the picture at its native size: a 400x300 texture on a 1920x1080 screen
            // lands at (760, 390).
            GUI.DrawTexture(new Rect((Screen.width / 2) - (tempTexture.width / 2), (Screen.height / 2) - (tempTexture.height / 2), 
                                     tempTexture.width, tempTexture.height), 
                            tempTexture);

            // Automatic events show text entry 299 as a header, then their text, plus " - " and
            // the second text when one is set; manual events show only their first text after a
            // blank line.
            if ((_eventHappenning._eventTextId2 != -1) && (_eventHappenning._mustBeManuallyCalled == false))
            {
                GUI.Box(new Rect(0, 50, Screen.width, 60), TextsManager._textsList[299] + "\n" + TextsManager._textsList[_eventHappenning._eventTextId] +
                    " - " + TextsManager._textsList[_eventHappenning._eventTextId2]);
            }
            else if (_eventHappenning._mustBeManuallyCalled == false)
            {
                GUI.Box(new Rect(0, 50, Screen.width, 60), TextsManager._textsList[299] + "\n" + TextsManager._textsList[_eventHappenning._eventTextId]);
            }
            else
            {
                GUI.Box(new Rect(0, 50, Screen.width, 60), "\n" + TextsManager._textsList[_eventHappenning._eventTextId]);
            }
            

        }
    }
    #endregion


    #region Start, Stop events
    public void _CheckNextEvent()
    {
        SystemManager._SaveLog(name, "Checking next city event...", false);

        _CalendarInGame tempCalendar = GameManager.Instance._getUserData_calendar;
        bool tempStartNewCity = false;
        for (int i = 0; i < _cityEventsList.Count; i++)
        {
            if ((_cityEventsList[i]._dateToStart._currentYear == tempCalendar._currentYear) || (_cityEventsList[i]._everyYear))
            {
                // Matches once the start day in the same month is reached or passed: an event set
                // for day 10 still matches on day 12, but not in the following month.
                if ((_cityEventsList[i]._dateToStart._currentMonth == tempCalendar._currentMonth) && 
                    (_cityEventsList[i]._dateToStart._currentDay <= tempCalendar._currentDay) &&
                    (_cityEventsList[i]._mustBeManuallyCalled == false))
                {
                    if (_eventHappenning != null)
                    {
                        // While the current event is marked started, no other event can begin
                        // until _CancelAllEvents resets it; an unstarted one of the same type is
                        // not replaced either.
                        if (_eventHappenning._itStarted == false)
                        {
                            if (_eventHappenning._eventType != _cityEventsList[i]._eventType)
                            {
                                _eventHappenning = _cityEventsList[i];
                                _eventHappenning._itStarted = true;
                                tempStartNewCity = true;
                            }
                        }
                    }
                    else
                    {
                        _eventHappenning = _cityEventsList[i];
                        _eventHappenning._itStarted = true;
                        tempStartNewCity = true;
                    }

                    // The scan stops at the first date match even when that entry was not taken.
                    break;
                }
            }
        }

        if (tempStartNewCity == true) { _StartCityEvent(); }
    }


    public void _ForceStartEvent(_eCityEvents eventType)
    {
        if (eventType == _eCityEvents.none) { return; }
        SystemManager._SaveLog(name, "Forcing start event: " + eventType.ToString(), false);
        
        for (int i = 0; i < _cityEventsList.Count; i++)
        {
            if (_cityEventsList[i]._eventType == eventType)
            {
                // Only the first entry of the requested type is used; if none matches,
                // _eventHappenning keeps its previous value and that is what gets started.
                _eventHappenning = _cityEventsList[i];
                _eventHappenning._itStarted = true;
                break;
            }
        }

        _StartCityEvent();
    }


    public void _StartCityEvent()
    {
        if (_eventHappenning == null)
        {
            SystemManager._SaveLog(name, "Trying to start inexistent event", false);
            return;
        }

        SystemManager._SaveLog(name, "Starting city event!", false);

        _eventSoundSource._audioClip = _eventHappenning._eventSound;
        _eventSoundSource._Play();

        GameManager.Instance._Game_CityEventStart(_eventShowTimer);
    }


    public void _CancelAllEvents()
    {
        for (int i = 0; i < _cityEventsList.Count; i++)
        {
            // Clearing every flag lets any event, including ones already shown, be started again
            // by the next date check.
            _cityEventsList[i]._itStarted = false;
        }

        // A fresh blank entry rather than null, so _CheckNextEvent takes its unstarted branch next
        // time.
        _eventHappenning = new CityEventData();
        _eventSoundSource._Stop();
    }
    #endregion
    #endregion
}
