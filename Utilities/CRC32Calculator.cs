namespace Utilities
{
    /// <summary>
    /// CRC-32 with the reflected polynomial 0xEDB88320.
    /// </summary>
    public static class CRC32Calculator
    {
        /// <summary>
        /// The reflected polynomial.
        /// </summary>
        private const uint POLYNOMIAL = 0xEDB88320;

        /// <summary>
        /// Evaluates the CRC-32 of the data. The register starts at the seed, and the result is
        /// the register complemented: with seed 0xFFFFFFFF, "123456789" gives 0xCBF43926.
        /// </summary>
        /// <param name="data">The bytes to evaluate.</param>
        /// <param name="seed">The start value of the register.</param>
        /// <returns>The CRC-32 of the data.</returns>
        public static uint EvaluateCRC32(byte[] data, uint seed)
        {
            uint crc = seed;

            for (int i = 0; i < data.Length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = ((crc & 1) != 0) ? (crc >> 1) ^ POLYNOMIAL : crc >> 1;
                }
            }

            return ~crc;
        }
    }
}
