/*
 * Tests PairingHelper's payload generator and its two private checks, reaching the private static
 * methods by reflection. The payload test calls the generator 50 times, feeding back each UNIAA
 * and a one-bit neighbour as listed entries, plus malformed ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;
using EvmeTec.Utility;
using Xunit;

namespace EvmeTec.Tests
{
    public class PairingHelperTests
    {
        /// <summary>
        /// Looks up a non-public static method by name and casts its return value to bool.
        /// </summary>
        private static bool CallPrivate(string name, params object[] args)
        {
            MethodInfo method = typeof(PairingHelper).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static);
            return (bool)method.Invoke(null, args);
        }

        [Fact]
        public void Payload_IsUniaaSkdLtkIv_AndUniaaKeepsAwayFromListedOnes()
        {
            List<string> uniaaList = null;
            List<uint> listedValues = new List<uint>();
            byte[] previous = null;
            for (int i = 0; i < 50; i++)
            {
                byte[] payload = PairingHelper.GenerateUniaaSkdLtkIvPayload(uniaaList);

                // The expected layout is a 4-byte UNIAA followed by 16-byte SKD, 16-byte LTK and
                // 8-byte IV fields, 44 bytes in total.
                Assert.Equal(4 + 16 + 16 + 8, payload.Length);
                byte[] uniaa = payload.Take(4).ToArray();
                Assert.True(CallPrivate("CheckUniaaRule", uniaa));
                // The bytes are read big-endian, so 5A 3C 96 69 becomes 0x5A3C9669.
                uint value = Convert.ToUInt32(Convert.ToHexString(uniaa), 16);
                // The new value must differ in at least two bits from each earlier listed value,
                // so neither an exact repeat nor a one-bit flip may appear.
                Assert.All(listedValues, listed => Assert.True(BitOperations.PopCount(value ^ listed) >= 2));
                if (previous != null)
                {
                    // Everything after the UNIAA must change from one call to the next.
                    Assert.NotEqual(previous.Skip(4), payload.Skip(4));
                }

                // The % binds before the <<, so the flipped bit cycles through 0 to 31; for
                // example, i = 33 flips bit 1.
                uint neighbour = value ^ (1u << i % 32);
                // The malformed entries (empty, blank, non-hex and too short) must not stop
                // generation, and the mixed case on the next two lines exercises case handling.
                uniaaList = uniaaList ?? new List<string> { "", " ", "zzzzzzzz", "12345" };
                uniaaList.Add(value.ToString("x8"));
                uniaaList.Add(neighbour.ToString("X8"));
                listedValues.Add(value);
                listedValues.Add(neighbour);
                previous = payload;
            }
        }

        [Theory]
        [InlineData("5a3c9669", true)]
        [InlineData("fe3c9669", false)]
        [InlineData("d6be898e", false)]
        [InlineData("5a5a5a5a", false)]
        [InlineData("5a819669", false)]
        [InlineData("55aa55aa", false)]
        [InlineData("073c9669", false)]
        public void CheckUniaaRule_RejectsEachForbiddenAccessAddress(string uniaa, bool expected)
        {
            // Only the first row is expected to pass; each other row must be rejected.
            Assert.Equal(expected, CallPrivate("CheckUniaaRule", Convert.FromHexString(uniaa)));
        }

        [Theory]
        [InlineData(false, "5A3C9669")]
        [InlineData(false, "5a3c9668")]
        [InlineData(true, "5a3c966a", "", null, "zzzzzzzz", "123")]
        public void ExcludeSameUniaa_NeedsTwoBitsFromEveryWellFormedEntry(bool expected, params string[] uniaaList)
        {
            // For candidate 5a3c9669, an uppercase copy and the one-bit neighbour 5a3c9668 are
            // rejected. 5a3c966a is accepted because 0x69 ^ 0x6A = 0x03 flips two bits, and the
            // malformed and null entries are skipped.
            Assert.Equal(expected, CallPrivate("ExcludeSameUniaa", Convert.FromHexString("5a3c9669"), uniaaList.ToList()));
        }
    }
}
