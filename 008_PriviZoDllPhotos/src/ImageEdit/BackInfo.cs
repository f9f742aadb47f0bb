/*
 * Five values numbered implicitly in declaration order, from zero for CutError to four for
 * ImgSizeChange.
 */
namespace PriviZo.Dll.Photos.ImageEdit
{
    public enum BackInfo
    {
        CutError, CutFinish, PersentChange, CutValueChange, ImgSizeChange
        
    }
}
