using Xunit;

namespace PriviZoTests
{
    public class SmokeTest
    {
        [Fact]
        public void Photos_enum_values_are_fixed()
        {
            Assert.Equal(2, (int)PriviZo.Dll.Photos.EditStyle.Album);
        }
    }
}
