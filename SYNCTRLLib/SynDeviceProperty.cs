#pragma warning disable 1591

namespace SYNCTRLLib
{
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// The enum has the default int base, so every value must stay at or below int.MaxValue
    /// (2147483647); the largest here, SP_DeviceLast at 268436224, fits easily. TP_ and PS_ members
    /// sit roughly between 16777000 and 16781000, with one exception below, and SP_ members lie
    /// between 268435712 and 268436224.
    /// </summary>
    public enum SynDeviceProperty
    {
        
        TP_PointerMotionSpeed = 16777884,
        
        TP_TappingSpeed = 16777531,
        
        TP_EnableButtonActions = 16777453,
        
        TP_DoubleClickTime = 16778051,
        
        TP_PalmDetectConfig = 16777876,
        
        /// <summary>
        /// Unlike every other TP_ member, this value is 524288, far below the 16777xxx range, so
        /// any check that sorts TP_ members by numeric range must treat it separately.
        /// </summary>
        TP_ZoneID_3FingerPress = 524288,
        
        TP_Capabilities = 16777429,
        
        /// <summary>
        /// EnableUp and EnableDown take the consecutive values 16780800 and 16780801, one id per
        /// flick direction.
        /// </summary>
        TP_4FingerFlick_EnableUp = 16780800,
        
        TP_4FingerFlick_EnableDown = 16780801,
        
        TP_ClickPadButtonMode = 16777793,
        
        /// <summary>
        /// SP_ members are listed mostly alphabetically rather than by value:
        /// SP_1FingerPressButtonAction is 268435868, while the next member,
        /// SP_2FHorizontalScrollingFlags, is 268435845. Find a value by searching, not by position.
        /// </summary>
        SP_1FingerPressButtonAction = 268435868,
        
        SP_2FHorizontalScrollingFlags = 268435845,
        
        SP_2FingerHorizontalScrollSpeed = 268435848,
        
        SP_2FingerPressButtonAction = 268435869,
        
        SP_2FingerTapAction = 268435862,
        
        SP_2FingerVerticalScrollSpeed = 268435847,
        
        SP_2FVerticalScrollingFlags = 268435844,
        
        SP_3FingerPressButtonAction = 268435870,
        
        SP_3FingerStrokeDown = 268435864,
        
        SP_3FingerStrokeUp = 268435863,
        
        SP_ActiveStickTimeOut = 268435873,
        
        SP_ASICType = 268435721,
        
        SP_BoardNumber = 268435878,
        
        SP_BottomLeftCornerAction = 268435764,
        
        SP_BottomLeftCornerHeight = 268435760,
        
        SP_BottomLeftCornerWidth = 268435759,
        
        SP_BottomRightCornerAction = 268435763,
        
        SP_BottomRightCornerHeight = 268435758,
        
        SP_BottomRightCornerWidth = 268435757,
        
        SP_BtnSensitivity = 268435829,
        
        SP_Button4Action = 268435803,
        
        SP_Button5Action = 268435804,
        
        /// <summary>
        /// Each tap zone is a consecutive TopLeft/WidthHeight pair: 268435856 and 268435857 here,
        /// 268435854 and 268435855 for the edge-tap zone, and 268435858 and 268435859 for the
        /// origination zone.
        /// </summary>
        SP_ButtonTapZoneTopLeft = 268435856,
        
        SP_ButtonTapZoneWidthHeight = 268435857,
        
        SP_ChiralScrolling = 268435867,
        
        SP_ConnectionType = 268435715,
        
        /// <summary>
        /// SP_DeviceFirst (268435712) and SP_DeviceLast (268436224) are the lowest and highest SP_
        /// values, and every other SP_ member falls strictly between them. A range test against
        /// these two therefore accepts all listed SP_ ids.
        /// </summary>
        SP_DeviceFirst = 268435712,
        
        SP_DeviceLast = 268436224,
        
        SP_DeviceMode = 268435875,
        
        SP_DeviceType = 268435714,
        
        SP_DisablePDIfExtPresent = 268435820,
        
        SP_DisableState = 268435825,
        
        SP_DisplayFlags = 268435823,
        
        SP_DownButtonAction = 268435770,
        
        SP_EdgeMotionOptions = 268435728,
        
        SP_EdgeMotionSpeed = 268435729,
        
        SP_EdgeTapZoneTopLeft = 268435854,
        
        SP_EdgeTapZoneWidthHeight = 268435855,
        
        SP_EnableActiveStick = 268435872,
        
        /// <summary>
        /// The eight Ex button actions run consecutively from 268435771 to 268435778, so Ex n is
        /// 268435770 + n; for example Ex3 is 268435773. SP_DownButtonAction holds 268435770 itself,
        /// and SP_ExtendedButtons follows at 268435779.
        /// </summary>
        SP_Ex1ButtonAction = 268435771,
        
        SP_Ex2ButtonAction = 268435772,
        
        SP_Ex3ButtonAction = 268435773,
        
        SP_Ex4ButtonAction = 268435774,
        
        SP_Ex5ButtonAction = 268435775,
        
        SP_Ex6ButtonAction = 268435776,
        
        SP_Ex7ButtonAction = 268435777,
        
        SP_Ex8ButtonAction = 268435778,
        
        SP_ExtendedButtons = 268435779,
        
        SP_FWVersion = 268435716,
        
        SP_Geometry = 268435717,
        
        SP_Gestures = 268435726,
        
        SP_GlobalScrollingModes = 268435842,
        
        /// <summary>
        /// SP_Handle is 268435713, one above SP_DeviceFirst, which makes it the lowest SP_ id that
        /// is not one of the two bounds.
        /// </summary>
        SP_Handle = 268435713,
        
        SP_HasBothButtonFeature = 268435767,
        
        SP_HasCoverGesture = 268435849,
        
        SP_HasMiddleButton = 268435780,
        
        SP_HasMultiFingerPacketsGrouped = 268435834,
        
        SP_HasMultiFingerReport = 268435831,
        
        SP_HasTwoFingerDoubleTap = 268435866,
        
        SP_HasUpDownButtons = 268435781,
        
        SP_HorizontalScrollingFlags = 268435822,
        
        SP_HorizontalScrollRegionHeight = 268435840,
        
        SP_HorizontalScrollSpeed = 268435841,
        
        SP_IlluminationBrightnessState = 268435861,
        
        SP_IlluminationEnabledState = 268435860,
        
        SP_IlluminationState = 268435830,
        
        SP_Is3ButtonEnabled = 268435800,
        
        SP_IsBtnSensitivity = 268435828,
        
        SP_IsButtonTapFilteringEnabled = 268435853,
        
        SP_IsClearPad = 268435833,
        
        SP_IsCornerTapEnabled = 268435792,
        
        SP_IsDragEnabled = 268435790,
        
        SP_IsDragLockEnabled = 268435791,
        
        SP_IsEdgeMotionDragEnabled = 268435794,
        
        SP_IsEdgeMotionEnabled = 268435793,
        
        SP_IsEdgeMotionMoveEnabled = 268435795,
        
        SP_IsEdgeTapFilteringEnabled = 268435851,
        
        SP_IsFingerStateReportEnabled = 268435850,
        
        SP_IsHighReportRate = 268435788,
        
        SP_IsHScroll = 268435785,
        
        SP_IsLowReportRate = 268435787,
        
        SP_IsMiddleButtonBlockEnabled = 268435798,
        
        SP_IsMiddleButtonLock = 268435802,
        
        SP_IsMiddleTapToHelpEnabled = 268435797,
        
        SP_IsMultiFingerCapable = 268435782,
        
        SP_IsMultiFingerReportEnabled = 268435832,
        
        SP_IsOriginationZoneEnabled = 268435852,
        
        SP_IsPenCapable = 268435783,
        
        SP_IsPressureDragEnabled = 268435799,
        
        SP_IsPressureEdgeMotionEnabled = 268435801,
        
        SP_IsReleaseToSelectEnabled = 268435796,
        
        SP_IsTapEnabled = 268435789,
        
        SP_IsTheaterPad = 268435874,
        
        SP_IsVScroll = 268435784,
        
        SP_IsWEMode = 268435786,
        
        SP_LeftButtonAction = 268435765,
        
        SP_MiddleButtonAction = 268435768,
        
        SP_ModelId = 268435824,
        
        SP_MotionRotationAngle = 268435730,
        
        SP_NumLEDs = 268435826,
        
        SP_NumMaxReportedFingers = 268435880,
        
        SP_OriginationZoneTopLeft = 268435858,
        
        SP_OriginationZoneWidthHeight = 268435859,
        
        SP_PalmThreshold = 268435843,
        
        SP_Pid = 268435827,
        
        SP_PinchFlags = 268435835,
        
        SP_ProductType = 268435719,
        
        SP_ProfileDirtyFlag = 268435877,
        
        SP_ReportRate = 268435725,
        
        SP_RightButtonAction = 268435766,
        
        SP_SaveDeviceDisableState = 268435879,
        
        SP_SecondaryGestures = 268435727,
        
        SP_SensorType = 268435718,
        
        SP_Slider0Flags = 268435836,
        
        SP_Slider1Flags = 268435837,
        
        /// <summary>
        /// Each SS button zone has five consecutive ids: Flags, then L, R, T and B. The left zone
        /// spans 268435881 to 268435885, the right zone starts at 268435886 and the middle zone at
        /// 268435891.
        /// </summary>
        SP_SSLeftButtonZoneB = 268435885,
        
        SP_SSLeftButtonZoneFlags = 268435881,
        
        SP_SSLeftButtonZoneL = 268435882,
        
        SP_SSLeftButtonZoneR = 268435883,
        
        SP_SSLeftButtonZoneT = 268435884,
        
        SP_SSMiddleButtonZoneB = 268435895,
        
        SP_SSMiddleButtonZoneFlags = 268435891,
        
        SP_SSMiddleButtonZoneL = 268435892,
        
        SP_SSMiddleButtonZoneR = 268435893,
        
        SP_SSMiddleButtonZoneT = 268435894,
        
        SP_SSRightButtonZoneB = 268435890,
        
        SP_SSRightButtonZoneFlags = 268435886,
        
        SP_SSRightButtonZoneL = 268435887,
        
        SP_SSRightButtonZoneR = 268435888,
        
        SP_SSRightButtonZoneT = 268435889,
        
        SP_SuppressTapping = 268435846,
        
        /// <summary>
        /// Corner sizes run from 268435753 to 268435760 as width/height pairs for top-left,
        /// top-right, bottom-right and bottom-left. The four corner actions follow in the same
        /// corner order at 268435761 to 268435764.
        /// </summary>
        SP_TopLeftCornerAction = 268435761,
        
        SP_TopLeftCornerHeight = 268435754,
        
        SP_TopLeftCornerWidth = 268435753,
        
        SP_TopRightCornerAction = 268435762,
        
        SP_TopRightCornerHeight = 268435756,
        
        SP_TopRightCornerWidth = 268435755,
        
        SP_TouchPadLightingEnabled = 268435876,
        
        SP_TwoFingerDoubleTapState = 268435865,
        
        SP_UpButtonAction = 268435769,
        
        SP_VerticalScrollingFlags = 268435821,
        
        SP_VerticalScrollRegionWidth = 268435838,
        
        SP_VerticalScrollSpeed = 268435839,
        
        SP_WorkspaceSwitch = 268435871,
        
        /// <summary>
        /// SP_XDPI (268435731) through SP_ZTouchThreshold (268435752) form one contiguous run. It
        /// holds X then Y DPI, then the Sensor, Rim, Border and WideBorder limits, each in the
        /// order XLo, YLo, XHi, YHi. The two VScroll borders sit at 268435745 and 268435746,
        /// between Border and WideBorder, and the Z values come last.
        /// </summary>
        SP_XDPI = 268435731,
        
        SP_XHiBorder = 268435743,
        
        SP_XHiRim = 268435739,
        
        SP_XHiSensor = 268435735,
        
        SP_XHiWideBorder = 268435749,
        
        SP_XLoBorder = 268435741,
        
        SP_XLoRim = 268435737,
        
        SP_XLoSensor = 268435733,
        
        SP_XLoWideBorder = 268435747,
        
        SP_YDPI = 268435732,
        
        SP_YHiBorder = 268435744,
        
        SP_YHiBorderVScroll = 268435746,
        
        SP_YHiRim = 268435740,
        
        SP_YHiSensor = 268435736,
        
        SP_YHiWideBorder = 268435750,
        
        SP_YLoBorder = 268435742,
        
        SP_YLoBorderVScroll = 268435745,
        
        SP_YLoRim = 268435738,
        
        SP_YLoSensor = 268435734,
        
        SP_YLoWideBorder = 268435748,
        
        SP_ZMaximum = 268435751,
        
        SP_ZTouchThreshold = 268435752,
        
        /// <summary>
        /// PS_PTSSpeed is the only PS_ member, and its value 16778017 lies among the TP_ ids. From
        /// here on, members are appended in no alphabetical order.
        /// </summary>
        PS_PTSSpeed = 16778017,
        
        SP_DeviceStatus = 268435903,
        
        TP_MultiFingerTapFlags = 16777797,
        
        SP_DisableNavigationInButtonZone = 268435910,
        
        /// <summary>
        /// C# allows the trailing comma after the last member, so new members can be appended
        /// without editing this line.
        /// </summary>
        TP_DeviceEnabledByStrokesFlag = 16778072,
    }
}

#pragma warning restore 1591
