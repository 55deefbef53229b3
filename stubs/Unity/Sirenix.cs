// Stand-in for Odin Inspector's icon names (Sirenix.OdinInspector.SdfIconType), which the game returns
// to label inspector buttons.
namespace Sirenix.OdinInspector
{
    public enum SdfIconType
    {
        None,
        Heart,
        SuitClub,
        SuitDiamond,
        SuitHeart,
        SuitSpade,
    }
}
