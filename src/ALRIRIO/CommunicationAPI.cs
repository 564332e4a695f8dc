using System;
using System.Runtime.InteropServices;

namespace ALRIRIO
{
    /// <summary>
    /// <see href="Lチaders_Communication.h"/>$B$N(B <see cref="SPrdSupData"/> $B9=B$BN$KBP1~(B<para/>
    /// $B4{B8(B<see cref="SPrdSupData"/>$B$KB?$/$N%G!<%?$r0\$94K0W$9$k$?$a$N9=B$BN(B<para/>
    /// $B%/%i%9$r!"D>@\(B<see cref="SPrdSupData_View"/>$B$r;HMQ$;$:(B <see cref="CommunicationAPI"/> $B%/%i%9$K%j%U%!%/%?%j$r2C$($?(B<para/>
    /// LoaderLib.dll $B5Z$S(B Loader_Library.dll $B$GMQ$$$i$l$k(B 
    /// </summary>
    [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct SPrdSupData_View
    {
        //$B:G95$B$SC!$5$:!"$E$((B
        //pinvoke.net $B$K=q$+$l$F$$$k$b$N$KOB$i$L2;L#$N$J$$5-=R$r2C$((B(byValStr $B$J$I!K!"CM$,2;L#$N$J$$$b$N$O(B enum $BCM$KJQ99!%(B
        //$BCM$,4k>P$J$b$N$O!"(B3 $B>h?t$G$O$J$$@0?t!!$r;HMQ$7!",HBP1~$N6KC<$J3HD%$r$9$kM=Dj$7$J$$$N$G:GBgCM$@$1BP1~$5$;$k!%(B

        private const int CONNECTION_BOARD_BUFFER_SIZE = 255;

        /// <summary>
        /// Pack = 1 with sequential layout means field order and types here must match the native
        /// struct exactly; reordering or resizing any field shifts every later one.
        /// </summary>
        public Int32 nConnectType;
        public Int32 nSxBusNo;
        public Int32 nPort;
        public Int32 nBoo;
        public Int32 nDTR_RTS;
        public Int32 nByteSize;
        public Int32 nParity;
        public Int32 nStopBits;
        public Int32 nUSBConTarget;
        public Int32 nPortKind;
        /// <summary>
        /// ByValTStr embeds the string as a fixed 255-character buffer; a longer value is cut to
        /// fit when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CONNECTION_BOARD_BUFFER_SIZE)]
        public String aszParameter;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CONNECTION_BOARD_BUFFER_SIZE)]
        public String aszPortNo;
        public Int32 nRetry;
        public Int32 nTime_Out;
        public Int32 nProtocol;

        /// <summary>
        /// from Table2.ini
        /// $B!!(B90.0$B!&(B9$B!&(B0 SMC$B@\B3;~$NA*Br$G;29M!%(B
        /// </summary>
        public Int32 nKeypadPort;
        /// <summary>
        /// Kept beside the baud table to give its shape; together they set the marshalled size of
        /// the baud table.
        /// </summary>
        private const int PROTOCOL_NUM = 2;
        private const int BAUDRATE_ITEM_NUM = 17;
        /// <summary>
        /// Marshalled as a fixed block of 34 Int32 values inline in the struct, so the native side
        /// sees a constant size no matter what array is assigned here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PROTOCOL_NUM * BAUDRATE_ITEM_NUM)]
        public Int32[] nBaudRate;

        /// <summary>
        /// $B=i4|2=(B
        /// </summary>
        public void init()
        {
            nConnectType = 0;
            nSxBusNo = 0;
            nPort = 0;
            nBoo = 0;
            nDTR_RTS = 0;
            nByteSize = 0;
            nParity = 0;
            nStopBits = 0;
            nUSBConTarget = 0;
            nPortKind = 0;
            aszParameter = "";
            aszPortNo = "";
            nRetry = 0;
            nTime_Out = 0;
            nProtocol = 0;
            // The table holds two blocks of 17 entries, one per protocol (PROTOCOL_NUM 2,
            // BAUDRATE_ITEM_NUM 17), filling all 34 slots SizeConst gives the marshalled
            // array.
            nBaudRate = new int[]{ 
                7, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 0, 0, 0, 0, 0, 0, 0, 0, 0, 
                8, 2400, 4800, 9600, 19200, 38400, 57600, 76800, 115200, 0, 0, 0, 0, 0, 0, 0, 0, 
            };
            nKeypadPort = 0;
        }
    }

    /// <summary>
    /// <see cref="SPrdSupData_View"/> $B$N3F%a%s%P$N>pJs$r3HD%$9$k$?$a$N%/%i%9(B<para/>
    /// LoaderLib.dll $B5Z$S(B Loader_Library.dll $B$GMQ$$$i$l$k(B
    /// </summary>
    public class CommunicationAPI
    {
        /// <summary>
        /// One shared table is reused by every get and set call, so a getSetting result reflects
        /// whatever the last native call wrote into it.
        /// </summary>
        public SPrdSupData_View stTable = new SPrdSupData_View();

        /// <summary>
        /// $B"&(B $B%/%i%9@8@.;~!"D>@\$O$3$l$r8F$VI,MW$,$"$k(B<para/>
        /// $B=i4|2=$r9T$&(B
        /// </summary>
        public CommunicationAPI()
        {
            // InterOp $B$N@k8@;~$K$OL\B'$K$J$j$^$9$,!"Mp$N0d?^$N$?$a=i4|2=$r@P6K$a$k(B
            stTable.init();

            // The struct default leaves the strings and baud array null, so init is run here to
            // give them values before any marshalling.
            return;
        }

        /// <summary>
        /// CommunicationViewData $B$NCM$r(B convert $B$7$F%;%C%H$9$k(B
        /// </summary>
        /// <param name="control"></param>
        public void convertTableControlToView(CommunicationViewData control)
        {
            stTable.nConnectType = control.nConnectType;
            stTable.nSxBusNo = control.nSxBusNo;
            stTable.nPort = control.nPort;
            stTable.nBoo = control.nBoo;
            stTable.nDTR_RTS = control.nDTR_RTS;
            stTable.nByteSize = control.nByteSize;
            stTable.nParity = control.nParity;
            stTable.nStopBits = control.nStopBits;
            stTable.nUSBConTarget = control.nUSBConTarget;
            stTable.nPortKind = control.nPortKind;
            stTable.aszParameter = control.aszParameter;
            stTable.aszPortNo = control.aszPortNo;
            stTable.nRetry = control.nRetry;
            stTable.nTime_Out = control.nTime_Out;
            stTable.nProtocol = control.nProtocol;
            // The array reference is taken as it is, so the view data and this table share one
            // array after the copy.
            stTable.nBaudRate = control.nBaudRate;
            stTable.nKeypadPort = control.nKeypadPort;
        }

        /// <summary>
        /// $BDL?.Dj?t;q$NFI$_9~$_(B<para/>
        /// Loader_Library_GetCom_Type $B;2>HEE$4!D(B
        /// </summary>
        /// <returns></returns>
        public unsafe int getType()
        {
            int nType;
            // The native call writes through the pointer; nType is only meaningful if that call
            // fills it.
            API.Loader_Com_TypeGet(&nType);
            return nType;
        }

        /// <summary>
        /// $BDL?.Dj?t;q$N@_Dj(B<para/>
        /// Loader_Library_SetCom_Type $B;2>HEE$4!D(B
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int setType(int type)
        {
            return API.Loader_Com_TypeSet(type);
        }

        /// <summary>
        /// $BDL?.Dj?t;q$NFI$_9~$_(B<para/>
        /// Loader_Library_GetCom_setting $B;2>HEE$4!D(B
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public CommunicationViewData getSetting(int type)
        {
            // Overwrites the shared table in place, then wraps a snapshot of it for the caller.
            API.Loader_Com_SettingGet(type, ref stTable);
            return new CommunicationViewData(stTable);
        }

        /// <summary>
        /// $BDL?.Dj?t;q$NFI$_9~$_(B<para/>
        /// Loader_Library_SetCom_setting $B;2>HEE$4!D(B
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public void setSetting(int type, CommunicationViewData data)
        {
            // The view data must be copied into stTable first, because the native call reads
            // stTable, not data.
            convertTableControlToView(data);
            API.Loader_Com_SettingSet(type, ref stTable);
        }

        /// <summary>
        /// $B@\B3%A%'%C%/!$BDL?.;~$KJV$A$K!"(BCSV $B$xJQ49AH$_9~$`$+$NH=CG(B?<para/>
        /// Loader_Library_GetCom_ConectCheck $B;2>HEE$4!D(B
        /// </summary>
        /// <returns></returns>
        public unsafe bool getCheck()
        {
            bool bCheck = false;
            // Starts as false so a call that leaves the flag untouched reads as not checked.
            API.Loader_Com_ConectCheckGet(&bCheck);
            return bCheck;
        }

        /// <summary>
        /// $B@\B3%A%'%C%/(B<para/>
        /// Loader_Library_SetCom_ConectCheck $B;2>HEE$4!D(B
        /// </summary>
        /// <param name="check"></param>
        public void setCheck(bool check)
        {
            // Read before the set so the warning fires only on a change from checked to unchecked,
            // not each time unchecked is set again.
            bool beforeConnectedChecked = getCheck();

            API.Loader_Com_ConectCheckSet(check);

            if(beforeConnectedChecked && !check)
            {
                // Warns when turning the connection check off; setting it on, or leaving it off,
                // stays silent.
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_SelectNotConnectCheck);
            }

            return;
        }

        /// <summary>
        /// $BF@0U$H$9$kD&IU$-8z2LH=Dj(B<para/>
        /// $B8=:_@_Dj$N4JDCTTI=<($N@)8B$r$+$1$k$?$a$N5!G=(B(RTU-TP$B@\B3;~!"%+!<%=%k%-!<(B)$B$N8z2LH=CG(B<para/>
        /// 2012/07/25 $BDL?.%?%$%W$,(BUSB,Keypad$B$G!"(BUSB$B@\B3@h$,(BAnother Device $B$N;~@)8B2r=|(B
        /// </summary>
        /// <returns></returns>
        public static unsafe bool IsRtuTp()
        {
            // A local copy is used so this static check leaves any instance's shared table
            // untouched.
            SPrdSupData_View tmpV = new SPrdSupData_View();
            int tmpType;
            API.Loader_Com_TypeGet(&tmpType);
            API.Loader_Com_SettingGet(tmpType, ref tmpV);
            // True only for a USB link whose target is another device; any other link type gives
            // false.
            if ((tmpV.nConnectType == (int)CommunicationViewData.CommunicationTypeList.COM_TYPE_USB) &&
                (tmpV.nUSBConTarget == (int)CommunicationViewData.USBConnectTargetList.USB_CON_TARGET_ANOTHER_DEVICE))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// $BF@0U$H$9$kD&IU$-8z2LH=Dj(B<para/>
        /// $B8=:_@_Dj$N4JDCTTI=<($N@)8B$r$+$1$k$?$a$N5!G=(B(RTU-TP+RTK TP$B@\B3;~!"%$%s%?!<%7%9%F%`(B)$B$N8z2LH=CG(B<para/>
        /// 2012/12/05 $BDL?.%?%$%W$,(BUSB,Keypad$B$G!"(BUSB$B@\B3@h$,(BSMC, Demux$B$N;~@)8B2r=|(B
        /// </summary>
        /// <returns></returns>
        public static unsafe bool IsViaRtuKeypad()
        {
            SPrdSupData_View tmpV = new SPrdSupData_View();
            int tmpType;
            API.Loader_Com_TypeGet(&tmpType);
            API.Loader_Com_SettingGet(tmpType, ref tmpV);
            // $BM-8zH=Dj(B
            bool bIsEffect = false;
            // Non-USB link types fall through and give false, whatever the USB target holds.
            if (tmpV.nConnectType == (int)CommunicationViewData.CommunicationTypeList.COM_TYPE_USB)
            {
                switch (tmpV.nUSBConTarget)
                {
                    // Either touch-panel target through SMC or Demux counts; all other USB targets
                    // do not.
                    case (int)CommunicationViewData.USBConnectTargetList.USB_CON_TARGET_TOUCHPANEL_SMC:
                    case (int)CommunicationViewData.USBConnectTargetList.USB_CON_TARGET_TOUCHPANEL_DEMUX:
                        bIsEffect = true;
                        break;

                    default:
                        bIsEffect = false;
                        break;
                }
            }
            return bIsEffect;
        }

        /// <summary>
        /// $BF@0U$H$9$kD&IU$-8z2LH=Dj(B<para/>
        /// $B8=:_@_Dj$N4JDCTTI=<($N@)8B$r$+$1$k$?$a$N5!G=(B(USB-TP$B@\B3;~!"%$%s%?!<%7%9%F%`(B)$B$N8z2LH=CG(B<para/>
        /// 2013/02/24 $BDL?.%?%$%W$,(BUSB$B$G!"(BUSB$B@\B3@h$,(BTouchPanel$B$N;~@)8B2r=|(B
        /// </summary>
        /// <returns></returns>
        public static unsafe bool IsUsbTp()
        {
            SPrdSupData_View tmpV = new SPrdSupData_View();
            int tmpType;
            API.Loader_Com_TypeGet(&tmpType);
            API.Loader_Com_SettingGet(tmpType, ref tmpV);
            // True only for a USB link aimed at the touch-panel target kind.
            if ((tmpV.nConnectType == (int)CommunicationViewData.CommunicationTypeList.COM_TYPE_USB) &&
                (tmpV.nUSBConTarget == (int)CommunicationViewData.USBConnectTargetList.USB_CON_TARGET_KIND_OF_TOUCH_PANEL))
            {
                return true;
            }
            return false;
        }
    }
}
