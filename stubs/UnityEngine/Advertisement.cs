// A plain stand-in for the ad service (not the service itself): Show() only prints a line saying that an ad was shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show()
        {
            Console.WriteLine("[ad] an ad was shown");
        }
    }
}
