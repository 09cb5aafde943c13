/*
 * Its members are static abstract, so each implementing type supplies Compare itself, and callers
 * reach it through a generic type parameter.
 */
using System;

namespace PRIVERIO.Client.WPF.Verification.Interfaces;

public interface IVerificationComparator
{
    static abstract bool Compare(string other);
    static abstract bool Compare(string other, StringComparison comparisonType);
}
