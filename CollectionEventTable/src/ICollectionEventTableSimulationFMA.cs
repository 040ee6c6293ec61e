/*
 * Declares a COM interface, identified by a fixed GUID, with two methods that take XML strings and
 * return a bool, and one method that returns the method parameters XML.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Interface for CollectionEventTableSimulation DLL.
    /// </summary>
    [Guid("382497FB-03D7-46f6-AD28-EDD014414978")]
    public interface ICollectionEventTableSimulationFMA
    {
        bool ShowInitialCollectionEventTableLayoutForm(string methodParametersXml);
        bool ShowCollectionEventTableSimulationForm(string methodParametersXml, string dataChannelsXml);
        string GetMethodParametersXml();
    }
}
