/*
 * Empty serializable base class that several response DTO types derive from.
 */
using System;

namespace Renrafen.ApiClient
{
    [Serializable]
    public class BaseDTO
    {
    }
}
