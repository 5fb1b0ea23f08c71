/*
 * Declares a higher-level contract for driving a PLC: set up the link with an Ethernet type,
 * connect, read data with a retry count, and run pre- and post-processing over ContactModel lists.
 */
using Jalvatia.Common;
using Jalvatia.PLC.DataModel;
using System;
using System.Collections.Generic;

namespace Jalvatia.PLC.Library
{
    public interface IPlcManager
    {
        // Functions -----------------------------------------------------------------------------------------------------
        void InitPLC(CONNECT_TYPE conType, string conStr, ETHERNET_TYPE ethType);
        bool ConnectPLC(CONNECT_TYPE conType, string conStr);
        bool DisConnectPLC();
        void ClearData();
        /// <summary>
        /// The block list defaults to null and onlyCheck to false, so a caller may pass only the
        /// main contact list.
        /// </summary>
        bool PreProcessingAlgorithm(List<ContactModel> contactList, List<ContactModel> blockontactList = null, bool onlyCheck = false);
        bool ReadPLC_Data(int retryCount = 0);
        void PostProcessingAlgorithm(List<ContactModel> lstModels, DateTime now, List<ContactModel> lstBlockModels = null);
    }
}
