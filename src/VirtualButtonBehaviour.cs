/// <summary>
/// Concrete subclass of VirtualButtonAbstractBehaviour that adds no members.
/// </summary>
public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
{
}
