/*
 * One admin-panel setting; Init and UpdateInteractableState both just switch whether its
 * serialized Selectable accepts input.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdminPanelSetting : MonoBehaviour
{
    [SerializeField]
    private Selectable _selectable;

    public void Init(ClientServerInteractor interactor, GameModeInfo info, bool interactable)
    {
        UpdateInteractableState(interactable);
    }

    public void UpdateInteractableState(bool state)
    {
        _selectable.interactable = state;
    }

    public void Dispose()
    {
    }
}
