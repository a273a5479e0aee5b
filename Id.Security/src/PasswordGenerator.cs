/*
 * Builds random passwords from the enabled character groups using the cryptographic
 * RandomNumberGenerator. For each position it first picks a group uniformly from the list that
 * CreateCharactersGroups returns, then picks a character uniformly within that group. Each
 * position is drawn independently, so an enabled group is not guaranteed to appear in the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Id.Security
{
    public class PasswordGenerator
    {
        public bool IncludeLowerCase { get; set; } = true;
        public bool IncludeUpperCase { get; set; } = true;
        public bool IncludeNumbers { get; set; } = true;
        public bool IncludeSpecial { get; set; } = true;

        // Define supported password characters divided into groups.
        // You can add (or remove) characters to (from) these groups.
        private static readonly char[] LowerCaseLetters = "abcdefghijklmnopqrstuvwxyz".ToArray();
        private static readonly char[] UpperCaseLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToArray();
        private static readonly char[] Numbers = "0123456789".ToArray();
        private static readonly char[] SpecialCharacters = "/*-+?.;:=@!%{}#_$&[]<>".ToArray();

        public string GeneratePassword(
            uint length)
        {
            // length is a uint, so only zero can reach this check.
            if (length <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(length), "password length must be greater than 0");
            }

            // With every group disabled there would be nothing to draw from, so this case is
            // rejected before any work.
            if (!IncludeLowerCase && !IncludeUpperCase && !IncludeNumbers && !IncludeSpecial)
            {
                throw new ArgumentException("Incorrect settings, at least one group of chars must be included");
            }

            char[][] charGroups = CreateCharactersGroups();
            var chars = new StringBuilder();

            for (int i = 0; i < length; i++)
            {
                // Because the group is picked before the character, characters in smaller groups
                // come up more often. With only numbers and special characters enabled, each digit
                // has a chance of 1/2 × 1/10 = 1/20, and each special character 1/2 × 1/22 = 1/44.
                int group = RandomNumberGenerator.GetInt32(0, charGroups.Length);
                int c = RandomNumberGenerator.GetInt32(0, charGroups[group].Length);
                chars.Append(charGroups[group][c]);
            }

            return chars.ToString();
        }

        private char[][] CreateCharactersGroups()
        {
            // Build a list of character groups to be used.
            IList<char[]> charGroups = new List<char[]>();

            // Add mandatory character groups to the list based on settings.
            if (IncludeLowerCase) charGroups.Add(LowerCaseLetters);
            if (IncludeUpperCase) charGroups.Add(UpperCaseLetters);
            if (IncludeLowerCase) charGroups.Add(LowerCaseLetters);
            if (IncludeUpperCase) charGroups.Add(UpperCaseLetters);
            if (IncludeNumbers) charGroups.Add(Numbers);
            if (IncludeSpecial) charGroups.Add(SpecialCharacters);

            // Copies the list into the array that the draw loop indexes by group.
            return [.. charGroups];
        }
    }
}
