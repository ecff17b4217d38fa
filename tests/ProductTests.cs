/*
 * Pins Product against its weight table: the total weight of a known code, the exception for a
 * code the table lacks, and the order of the table's keys.
 */
using System.Linq;
using Xunit;

namespace EldeDex.Tests
{
    public class ProductTests
    {
        [Fact]
        public void KnownProductWeighsItsTableWeightTimesQuantity()
        {
            Product product = new Product("72B-892", 4);

            // A quantity of 4 times a table weight of 225 for 72B-892 gives 900.
            Assert.Equal(900, product.CaluclateTotalWeight());
        }

        [Fact]
        public void UnknownProductThrowsSoConvertFallsBackToWeightZero()
        {
            Assert.Throws<ProductNotInSystemException>(() => new Product("99X-000", 2));
            Assert.Throws<ProductNotInSystemException>(() => new Product("72b-892", 2)); //the lookup is case-sensitive
        }

        [Fact]
        public void GetAllWeightsListsTheWholeTableInItsOrder()
        {
            string[] expected = { "70B-004", "70B-007", "70B-008", "70B-009", "72B-005", "72B-009", "72B-110", "72B-120", "72B-210", "72B-220", "72B-230", "72B-800", "72B-890", "72B-892" };

            Assert.Equal(expected, Product.GetAllWeights().Select(pair => pair.Key));
            // The first entry, 70B-004, weighs 52.
            Assert.Equal(52, Product.GetAllWeights()[0].Value);
        }
    }
}
