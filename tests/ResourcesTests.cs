/*
 * Uses reflection to check that every string, Bitmap and Icon resource of the client loads.
 * Strings must be non-empty and images non-null.
 */
using System.Drawing;
using System.Reflection;
using PersistProClient.Properties;
using Xunit;

namespace PersistPro.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void EveryResourceIsLoaded()
        {
            // Resources properties are internal static, hence NonPublic. Properties of any other
            // type are skipped without being counted.
            var properties = typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic);
            var checkedCount = 0;
            foreach (var property in properties)
            {
                if (property.PropertyType == typeof(string))
                    Assert.False(string.IsNullOrEmpty((string)property.GetValue(null)), property.Name);
                else if (property.PropertyType == typeof(Bitmap) || property.PropertyType == typeof(Icon))
                    Assert.True(property.GetValue(null) != null, property.Name);
                else
                    continue;
                checkedCount++;
            }
            // The count pins how many resources were checked, so adding or removing one means
            // updating 32.
            Assert.Equal(32, checkedCount);
        }
    }
}
