// Stand-in for the Il2CppDummyDll attribute library (not the library): the Token marker that the
// scripts carry on their enum members. It has no behaviour.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All)]
    public class TokenAttribute : Attribute
    {
        public string Token;
    }
}
