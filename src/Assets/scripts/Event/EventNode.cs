/*
 * Wraps one callback that ExecuteEvent invokes; a one-time node clears it after the first call, so
 * later calls do nothing.
 */
using System;

using UnityEngine;

public class EventNode
{
    bool _oneTimeEvent = true;
    event Action _gameEvent;

    public EventNode(Action gameEvent, bool oneTimeEvent = true)
    {
        _oneTimeEvent = oneTimeEvent;
        _gameEvent = gameEvent;
    }

    public void ExecuteEvent()
    {
        if (_gameEvent != null)
        {
            _gameEvent();
            if (_oneTimeEvent)
            {
                _gameEvent = null;
            }
        }
    }
}
