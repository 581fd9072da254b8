/*
 * Shows admin controls only to a client in a private room, and hides the panel on the server and
 * in public rooms. Awake wires the button and collects the child settings but leaves them locked.
 * InitServerInteractor, called later, finds the shared ClientServerInteractor, subscribes to its
 * public flag and, while the room is private, requests the join code before unlocking the
 * controls. Going public, from the button or from the server's flag, locks everything again and
 * stores the visibility in the room properties.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AdminPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject _joinSection;
    [SerializeField]
    private TMP_Text _joinCodeView;
    [SerializeField]
    private Button _goPublicButton;
    [SerializeField]
    private Transform _settingsContainer;

    private const string _logStart = "[AdminPanel]";

    private List<AdminPanelSetting> _settings = new();
    private ClientServerInteractor _interactor;

    private void Awake()
    {
        if(Utils.IsServer)
        {
            gameObject.SetActive(false);
            return;
        }

        // A room without this property counts as not public, so it gets the panel.
        bool isPrivate = ClientMasterInteractor.Instance.GameInfo.Properties.AsBool("mst.roomIsPublic", false) == false;

        if(!isPrivate)
        {
            gameObject.SetActive(false);
            return;
        }
 
        _goPublicButton.onClick.AddListener(GoPublic);
        _settings = _settingsContainer.GetComponentsInChildren<AdminPanelSetting>().ToList();

        // The controls stay locked until InitServerInteractor has reached the server-side
        // interactor.
        UpdateInteractableState(false);

        Logger.Log($"{_logStart} room private: {isPrivate}");
    }
    
    private void UpdateInteractableState(bool state)
    {
        _joinSection.SetActive(state);
        _goPublicButton.interactable = state;

        if(_settings.Count > 0)
        {
            for(int i = 0; i < _settings.Count; i++)
            {
                _settings[i].UpdateInteractableState(state);
            }
        }
    }

    private void OnDestroy()
    {
        _goPublicButton.onClick.RemoveAllListeners();

        for(int i = 0; i < _settings.Count; i++){
            _settings[i].Dispose();
        }

        if(_interactor != null){
            _interactor.AdminPanelServer.MadePublic.OnValueChanged -= OnMadePublicChanged;
            _interactor.AdminPanelServer.JoinCodeChanged -= OnJoinCodeChanged;
        }

    }
    
    public void InitServerInteractor()
    {
        if(Utils.IsServer){
            return;
        }

        // Later calls return here, so the handlers are subscribed only once.
        if(_interactor != null){
            return;
        }
       
        if(ObjectsRegistry.TryGetObjectOfType(typeof(ClientServerInteractor), out MonoBehaviour obj))
        {
            _interactor = (ClientServerInteractor)obj;
            _interactor.AdminPanelServer.MadePublic.OnValueChanged += OnMadePublicChanged;

            bool isPrivate = _interactor.AdminPanelServer.MadePublic.Value == false;

            if(isPrivate){
                _interactor.AdminPanelServer.JoinCodeChanged += OnJoinCodeChanged;
                _interactor.AdminPanelServer.RequestJoinCodeServerRpc(Utils.LocalClientId);
            }

            InitSettings(isPrivate);

            UpdateInteractableState(isPrivate);

            Logger.Log($"{_logStart} Initialized!");
        }
    }

    private void InitSettings(bool interactable)
    {
        GameModeInfo info = ClientMasterInteractor.Instance.ModeInfo;

        for(int i = 0; i < _settings.Count; i++)
        {
            _settings[i].Init(_interactor, info, interactable);
        }
    }

    private void OnJoinCodeChanged(string value)
    {
        // The handler removes itself, so only the first join code received is shown.
        _interactor.AdminPanelServer.JoinCodeChanged -= OnJoinCodeChanged;
        _joinCodeView.text = value;
    }

    private void GoPublic(){
        // Locks the panel at once, before the server confirms; if the server's flag then changes,
        // OnMadePublicChanged applies the same locked state again.
        OnMadePublicChanged(true, true);
        _interactor.AdminPanelServer.GoPublicServerRpc();
    }
    

    private void OnMadePublicChanged(bool prev, bool cur)
    {
        bool state = !cur;

        UpdateInteractableState(state); //Make opposite because if we not public - false and we wanna get interactable so we need to make not public - interactable but true

        ClientMasterInteractor.Instance.GameInfo.Properties.Set("mst.roomIsPublic", cur); //Store room visibility
    }
}
