using ConvertImagesToVideo4dots;
using Xunit;

namespace ConvertImagesToVideo4dots.Tests
{
    public class LevenshteinTests
    {
        [Fact]
        public void EditDistanceCountsInsertionsDeletionsAndSubstitutions()
        {
            Levenshtein l = new Levenshtein();
            Assert.Equal(0, l.iLD("key", "key"));
            Assert.Equal(3, l.iLD("kitten", "sitting"));
            Assert.Equal(4, l.iLD("", "abcd"));
        }
    }
}
