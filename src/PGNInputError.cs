/*
 * Signals malformed PGN text; ConvertPGN catches it, logs it and returns null.
 */
using System;

public class PGNInputError : Exception
{
    public PGNInputError() : base()
    {
    }

    public PGNInputError(string message) : base(message)
    {
    }

    public PGNInputError(string message, Exception inner) : base(message, inner)
    {
    }
}
