/*
 * On spawn, registers itself by type and calls InitServerInteractor on the first active
 * AdminPanel, if any; AdminPanelServer must share its object.
 */
using Unity.Netcode;

public class ClientServerInteractor : NetworkBehaviour
{
    public AdminPanelServer AdminPanelServer => GetComponent<AdminPanelServer>();

    public override void OnNetworkSpawn()
    {
        ObjectsRegistry.Register(this);
        FindObjectOfType<AdminPanel>()?.InitServerInteractor();
    }
}
