/*
 * Builds a 44-byte pairing payload from a 4-byte identifier followed by three blocks of
 * cryptographic random bytes. The identifier comes from one time-seeded pseudo-random generator.
 * It is redrawn until it passes a set of bit-pattern rules. When a list of identifiers already in
 * use is given, it must also be neither equal to, nor one bit away from, any of them read as
 * 8-digit hex numbers. Only the payload method is public, and the other methods serve it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;

namespace EvmeTec.Utility
{
    public static class PairingHelper
    {
        private const int UNIAA_LEN = 4;
        private const int SKD_LEN = 16;
        private const int LTK_LEN = 16;
        private const int IV_LEN = 8;

        /// <summary>
        /// A null existingUniaaList is treated as an empty list, so only the bit-pattern rules
        /// apply.
        /// </summary>
        public static byte[] GenerateUniaaSkdLtkIvPayload(IList<string> existingUniaaList)
        {
            byte[] uniaa = new byte[UNIAA_LEN];
            byte[] skd = new byte[SKD_LEN];
            byte[] ltk = new byte[LTK_LEN];
            byte[] iv = new byte[IV_LEN];

            GenerateUniaa(uniaa, existingUniaaList ?? new List<string>());
            GenerateRandom(ltk);
            GenerateRandom(skd);
            GenerateRandom(iv);

            // The layout is bytes 0-3 for the identifier, 4-19 for skd, 20-35 for ltk and 36-43
            // for iv, 44 bytes in all. skd comes before ltk here even though ltk is filled first.
            byte[] payload = new byte[UNIAA_LEN + SKD_LEN + LTK_LEN + IV_LEN];
            int offset = 0;
            Buffer.BlockCopy(uniaa, 0, payload, offset, UNIAA_LEN); offset += UNIAA_LEN;
            Buffer.BlockCopy(skd, 0, payload, offset, SKD_LEN); offset += SKD_LEN;
            Buffer.BlockCopy(ltk, 0, payload, offset, LTK_LEN); offset += LTK_LEN;
            Buffer.BlockCopy(iv, 0, payload, offset, IV_LEN);
            return payload;
        }

        private static void GenerateRandom(byte[] data)
        {
            // A new generator is created for each call and fills the whole array in place.
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(data);
            }
        }

        private static void GenerateUniaa(byte[] uniaa, IList<string> existingUniaaList)
        {
            // One Random instance is seeded once and reused across retries, so each retry draws
            // fresh bytes rather than rebuilding the same candidate.
            Random rd = new Random(GenerateRandomSeed());
            bool isValid;
            do
            {
                for (int i = 0; i < uniaa.Length; i++)
                {
                    uniaa[i] = (byte)rd.Next(0, 256);
                }

                isValid = CheckUniaaRule(uniaa);
                // The duplicate check runs only after the pattern rules pass, and only when the
                // list has entries to compare against.
                if (isValid && existingUniaaList.Count > 0)
                {
                    isValid = ExcludeSameUniaa(uniaa, existingUniaaList);
                }
            } while (!isValid);
        }

        private static int GenerateRandomSeed()
        {
            long ticks = DateTime.UtcNow.Ticks;
            // Folds the 64-bit tick count into 32 bits by XORing its high half into its low half
            // and truncating, so both halves affect the seed.
            return (int)(ticks ^ (ticks >> 32));
        }

        /// <summary>
        /// Returns true only if every rule passes, and each check returns false at its first
        /// failure.
        /// </summary>
        private static bool CheckUniaaRule(byte[] arr)
        {
            if (arr[0] == 0xff || arr[0] == 0xfe)
            {
                return false;
            }

            bool allZero = true;
            bool eachByteOne = true;
            for (int i = 0; i < UNIAA_LEN; i++)
            {
                if (arr[i] != 0)
                {
                    allZero = false;
                }

                if (arr[i] != 1)
                {
                    eachByteOne = false;
                }
            }

            if (allZero || eachByteOne)
            {
                return false;
            }

            if (arr[0] == 0xD6 && arr[1] == 0xBE && arr[2] == 0x89 && arr[3] == 0x8E)
            {
                return false;
            }

            // Rejects any value made of one repeated byte, such as 0x55555555. The all-zero and
            // all-ones checks above are special cases of this.
            if (arr[0] == arr[1] && arr[1] == arr[2] && arr[2] == arr[3])
            {
                return false;
            }

            for (int i = 0; i < UNIAA_LEN; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Masks 0x3F, 0x7E and 0xFC cover the three windows of six adjacent bits in a
                    // byte. A byte fails if any window is all ones or all zeros: 0x3F fills mask
                    // 0x3F, and 0xC0 leaves it empty.
                    byte mask = (byte)(0x3F << j);
                    if ((arr[i] & mask) == mask || (arr[i] & mask) == 0)
                    {
                        return false;
                    }
                }
            }

            // Counts transitions between neighbouring bits inside each byte only, up to 7 per byte
            // and 28 in all. Byte boundaries are not counted, and more than 24 fails.
            int changeCount = 0;
            for (int i = 0; i < UNIAA_LEN; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    int bit1 = (arr[i] >> j) & 0x01;
                    int bit2 = (arr[i] >> (j + 1)) & 0x01;
                    if (bit1 != bit2)
                    {
                        changeCount++;
                    }
                }
            }

            if (changeCount > 24)
            {
                return false;
            }

            int highBitChangeCount = 0;
            // Looks at the top six bits of the first byte, five neighbouring pairs, and needs at
            // least two transitions. 0xF0 (111100) has one and fails here, though it passes the
            // window check.
            for (int i = 0; i < 5; i++)
            {
                int bit1 = (arr[0] >> (7 - i)) & 0x01;
                int bit2 = (arr[0] >> (6 - i)) & 0x01;
                if (bit1 != bit2)
                {
                    highBitChangeCount++;
                }
            }

            if (highBitChangeCount < 2)
            {
                return false;
            }

            return true;
        }

        private static bool ExcludeSameUniaa(byte[] uniaa, IList<string> existingUniaaList)
        {
            // Four bytes become 8 lowercase hex digits, so the candidate can be matched against
            // the strings and parsed as one 32-bit number.
            string candidate = ToHexLower(uniaa);
            if (!CheckUniaaNotInList(existingUniaaList, candidate))
            {
                return false;
            }

            uint candidateValue;
            if (!uint.TryParse(candidate, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out candidateValue))
            {
                return false;
            }

            foreach (string uniaaItem in existingUniaaList)
            {
                // Entries that are not exactly 8 characters or not valid hex are skipped for the
                // distance test, though they still took part in the exact match.
                if (string.IsNullOrWhiteSpace(uniaaItem) || uniaaItem.Length != 8)
                {
                    continue;
                }

                uint otherValue;
                if (!uint.TryParse(uniaaItem, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out otherValue))
                {
                    continue;
                }

                // A distance of 0 or 1 rejects the candidate; for example, 12345678 and 12345679
                // differ in one bit.
                if (BitDifference(candidateValue, otherValue) <= 1)
                {
                    return false;
                }
            }

            return true;
        }

        private static bool CheckUniaaNotInList(IList<string> list, string candidate)
        {
            string target = candidate.ToLowerInvariant();
            // Matching ignores case, and null entries compare as empty strings.
            return list.All(x => (x ?? string.Empty).ToLowerInvariant() != target);
        }

        private static int BitDifference(uint a, uint b)
        {
            uint x = a ^ b;
            int diff = 0;
            while (x != 0)
            {
                // Each pass clears the lowest set bit, so the loop runs once per differing bit.
                x &= x - 1;
                diff++;
            }
            return diff;
        }

        private static string ToHexLower(byte[] data)
        {
            // BitConverter writes the bytes in array order as dash-separated pairs; with the
            // dashes removed, {0x1A,0x2B,0x3C,0x4D} becomes 1a2b3c4d.
            return BitConverter.ToString(data).Replace("-", string.Empty).ToLowerInvariant();
        }
    }
}
