/*
 * Maps a fixed set of keys to UnityEvents and invokes a key's event on the frame it is pressed.
 * Awake builds the map with Escape, Menu, Return and KeypadEnter, each with an empty event. Other
 * components attach and detach handlers through AddListener and RemoveListener, and the Return
 * helpers cover both Enter keys at once. Update polls every mapped key each frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class InputManager : MonoSingleton<InputManager>
{
    /// <summary>
    /// Filled once in Awake; no keys are added later, so listeners can attach only to these four.
    /// </summary>
    Dictionary<KeyCode, UnityEvent> _currentKeyMappingDictionary;

    void Awake()
    {
        _currentKeyMappingDictionary = new Dictionary<KeyCode, UnityEvent>();
        InitKeyMappingDictionary();
    }

    void Update()
    {
        // anyKey is true while any key is held, so idle frames skip the polling.
        if (!Input.anyKey) return;

        for (int i = 0; i < _currentKeyMappingDictionary.Count; i++)
        {
            var pair = _currentKeyMappingDictionary.ElementAt(i);
            var key = pair.Key;

            if (Input.GetKeyDown(key))
            { 
                // Handlers on the event run in the order they were added.
                if(pair.Value != null) 	
                pair.Value.Invoke();
            }
        }
    }

    void InitKeyMappingDictionary()
    {
        if (_currentKeyMappingDictionary != null)
        {
            _currentKeyMappingDictionary.Add(KeyCode.Escape,   new UnityEvent());
            _currentKeyMappingDictionary.Add(KeyCode.Menu,     new UnityEvent());
            _currentKeyMappingDictionary.Add(KeyCode.Return,   new UnityEvent());
            _currentKeyMappingDictionary.Add(KeyCode.KeypadEnter, new UnityEvent());
        }
    }

    /// <summary>
    /// Attaches only to keys already in the map (Escape, Menu and both Enter keys). For any other
    /// key the call is ignored without an error.
    /// </summary>
    public void AddListener(KeyCode key, UnityAction action)
    {
        if (_currentKeyMappingDictionary != null)
        {        
            UnityEvent Event;
            _currentKeyMappingDictionary.TryGetValue(key,out Event);

            if (Event != null)
            {
                Event.AddListener(action);
            }
        }       
    }

    /// <summary>
    /// As with AddListener, keys outside the map are ignored.
    /// </summary>
    public void RemoveListener(KeyCode key, UnityAction action)
    {
        if(_currentKeyMappingDictionary != null)
        {
            UnityEvent Event;
            _currentKeyMappingDictionary.TryGetValue(key,out Event);
            if (Event != null)
            {
                Event.RemoveListener(action);
            }
        }        
    }

    public void AddListenerToReturn(UnityAction action)
    {
        AddListener(KeyCode.Return, action);
        AddListener(KeyCode.KeypadEnter, action);
    }

    public void RemoveListenerFromReturn(UnityAction action)
    {
        RemoveListener(KeyCode.Return, action);
        RemoveListener(KeyCode.KeypadEnter, action);
    }
    
}
