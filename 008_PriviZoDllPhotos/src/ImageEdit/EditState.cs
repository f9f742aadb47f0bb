/*
 * Four states numbered implicitly from zero, so an unset EditState equals None.
 */
namespace PriviZo.Dll.Photos.ImageEdit
{
    public enum EditState
    {
        None, BeginCut, DragCut, Cutting
    }
}
