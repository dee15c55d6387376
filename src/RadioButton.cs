using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A two-state button: a click flips IsTrue, which shows TrueOption or FalseOption and reports the
/// new value through OnValueChanged.
/// </summary>
public class RadioButton : Selectable, IPointerClickHandler
{
    [SerializeField] private bool m_IsTrue;

    /// <summary>Shown while IsTrue.</summary>
    public GameObject TrueOption;

    /// <summary>Shown while not IsTrue.</summary>
    public GameObject FalseOption;

    /// <summary>Called with the new value each time IsTrue is set.</summary>
    public UnityAction<bool> OnValueChanged;

    public bool IsTrue
    {
        get { return m_IsTrue; }
        set
        {
            m_IsTrue = value;
            ShowOptions();
            if (OnValueChanged != null)
            {
                OnValueChanged(value);
            }
        }
    }

    protected override void Start()
    {
        base.Start();
        ShowOptions();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        IsTrue = !IsTrue;
    }

    private void ShowOptions()
    {
        if (TrueOption != null)
        {
            TrueOption.SetActive(m_IsTrue);
        }
        if (FalseOption != null)
        {
            FalseOption.SetActive(!m_IsTrue);
        }
    }
}
