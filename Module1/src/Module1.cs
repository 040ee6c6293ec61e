/*
 * Provides thin native helpers for an OLE control, two property pages, COM interface-pointer
 * holders, BSTR wrappers and a linked-node tree container. Every helper reaches into native
 * objects through fixed byte offsets with 4-byte pointers, so any layout change in those objects
 * breaks these offsets. The BSTR block keeps its string at offset 0, a second owned word at 4 and
 * a counter at 8. InitBstrData fills that block, and FreeBstrData or DeleteBstrData releases it.
 * Interface-pointer holders start at 0, and their accessors raise a COM error instead of returning
 * an empty pointer. The page helpers compare each field held on the page with a value read from
 * the object whose address is at offset 184, and pass one bit per field to daz.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1 {
    /// <summary>
    /// Returns null when the block holds no string. Otherwise it copies exactly SysStringByteLen
    /// bytes, so embedded nulls and odd byte lengths survive. A failed allocation raises a COM
    /// error with a fixed HRESULT, so callers never see null for a non-empty source. The caller
    /// owns the copy.
    /// </summary>
    internal static unsafe char* CopyBstrData(_bstr_t.Data_t* pThis) {
        char* result = null;
        if (*(int*)pThis != 0 && (result = SysAllocStringByteLen((sbyte*)*(int*)pThis, SysStringByteLen((char*)*(int*)pThis))) == null) {
            _com_issue_error(-2147024882);
        }
        return result;
    }
    internal static unsafe void* Allocate(uint size) {
        void* result = @new(size);
        return result;
    }
    /// <summary>
    /// Each member is released only when its word is nonzero: the string through SysFreeString and
    /// the word at offset 4 through cvm. Neither word is cleared afterwards, so the block must not
    /// be released a second time.
    /// </summary>
    internal static unsafe void FreeBstrData(_bstr_t.Data_t* pThis) {
        if (*(int*)pThis != 0) {
            SysFreeString((char*)*(int*)pThis);
        }
        if (*(int*)((byte*)pThis + 4) != 0) {
            cvm(*(int*)((byte*)pThis + 4));
        }
    }
    internal static unsafe void DestroyBstrData(_bstr_t.Data_t* pThis) {
        if (*(int*)pThis != 0) {
            SysFreeString((char*)*(int*)pThis);
        }
        if (*(int*)((byte*)pThis + 4) != 0) {
            cvm(*(int*)((byte*)pThis + 4));
        }
    }
    /// <summary>
    /// Releases the same two members, then frees the block itself only when bit 0 of flags is set.
    /// With flags 0 the memory stays valid, which suits a block that is embedded in another object.
    /// With flags 1 the returned pointer no longer points to live memory.
    /// </summary>
    internal static unsafe void* DeleteBstrData(_bstr_t.Data_t* pThis, uint flags) {
        if (*(int*)pThis != 0) {
            SysFreeString((char*)*(int*)pThis);
        }
        if (*(int*)((byte*)pThis + 4) != 0) {
            cvm(*(int*)((byte*)pThis + 4));
        }
        if ((flags & 1) != 0) {
            delete((void*)pThis);
        }
        void* result = (void*)pThis;
        return result;
    }
    internal static unsafe void DestroyControlFactory(CCoreAFCEditMgrCtrl.CCoreAFCEditMgrCtrlFactory* pThis) {
        dan((COleObjectFactory*)pThis);
    }
    internal static unsafe void DestroyEditorConnectionPoint(CCoreAFCEditMgrCtrl.XEditorConnPt* pThis) {
        dal((CConnectionPoint*)pThis);
    }
    internal static unsafe CRuntimeClass* GetControlRuntimeClass() {
        CRuntimeClass* result = dak();
        return result;
    }
    /// <summary>
    /// The control pointer is not read, so every instance gets the same map.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetControlMessageMap(CCoreAFCEditMgrCtrl* pThis) {
        AFX_MSGMAP* result = cca();
        return result;
    }
    internal static unsafe uint GetControlFlags(CCoreAFCEditMgrCtrl* pThis) {
        uint result = 1;
        return result;
    }
    /// <summary>
    /// The library GUID lives 104 bytes into the block returned by cux, and the version comes from
    /// _wVerMajor and _wVerMinor. The HRESULT comes back unchanged, and ppTypeLib is filled only as
    /// LoadRegTypeLib decides.
    /// </summary>
    internal static unsafe int GetTypeLib(CCoreAFCEditMgrCtrl* pThis, uint lcid, ITypeLib** ppTypeLib) {
        int result = LoadRegTypeLib((_GUID*)((sbyte*)cux() + 104), _wVerMajor, _wVerMinor, lcid, ppTypeLib);
        return result;
    }
    internal static unsafe uint GetBitmapId(CCoreAFCEditMgrCtrl* pThis) {
        // Must match the 2020 passed in UpdateFactoryRegistry, or registration and runtime queries
        // disagree.
        uint result = 2020;
        return result;
    }
    internal static unsafe uint GetMiscStatus(CCoreAFCEditMgrCtrl* pThis) {
        // Must stay equal to the 131473 that UpdateFactoryRegistry registers.
        uint result = 131473;
        return result;
    }
    /// <summary>
    /// A nonzero bRegister registers the class GUID stored 40 bytes into the factory, with the word
    /// at offset 68 and the module-state word at offset 8. It reuses the bitmap id and misc-status
    /// constants reported above, along with the type-library GUID from GetTypeLib. A zero bRegister
    /// removes the same GUID and word.
    /// </summary>
    internal static unsafe int UpdateFactoryRegistry(CCoreAFCEditMgrCtrl.CCoreAFCEditMgrCtrlFactory* pThis, int bRegister) {
        int result;
        if (bRegister != 0) {
            result = AfxOleRegisterControlClass(*(int*)((byte*)AfxGetModuleState() + 8), (_GUID*)((byte*)pThis + 40), *(int*)((byte*)pThis + 68), 2020, 2001, 2, 131473, (_GUID*)((sbyte*)cux() + 104), _wVerMajor, _wVerMinor);
        } else {
            result = AfxOleUnregisterClass((_GUID*)((byte*)pThis + 40), *(int*)((byte*)pThis + 68));
        }
        return result;
    }
    internal static unsafe IDispatch* AsDispatch(IDispatch* dispatch) {
        return dispatch;
    }
    internal static unsafe void ResetControlState(CCoreAFCEditMgrCtrl* pThis) {
        czt((COleControl*)pThis);
    }
    internal static unsafe uint QueryBaseStatus(CCoreAFCEditMgrCtrl* pThis) {
        uint result = czr((COleControl*)pThis);
        return result;
    }
    /// <summary>
    /// Ignores every argument and reports 0.
    /// </summary>
    internal static unsafe int EditFunction(CCoreAFCEditMgrCtrl* pThis, short id, char* functionXML, char* instrConfigXML, int bNoContainer) {
        int result = 0;
        return result;
    }
    internal static unsafe void ReleaseCookie(CCoreAFCEditMgrCtrl* pThis, int cookie) {
    }
    internal static unsafe int GetPropertyValue(CCoreAFCEditMgrCtrl* pThis) {
        int result = *(int*)((byte*)pThis + 556);
        return result;
    }
    /// <summary>
    /// The call to czl runs on every write, even when nNewValue equals the stored value.
    /// </summary>
    internal static unsafe void SetPropertyValue(CCoreAFCEditMgrCtrl* pThis, int nNewValue) {
        *(int*)((byte*)pThis + 556) = nNewValue;
        czl((COleControl*)pThis, 1);
    }
    /// <summary>
    /// Fills CONTROLINFO from four consecutive words starting at offset 560. Offset 560 gives cb,
    /// 564 gives hAccel, 568 gives the 16-bit cAccel and 572 gives dwFlags, so the control must
    /// keep them in that order.
    /// </summary>
    internal static unsafe void GetControlInfo(CCoreAFCEditMgrCtrl* pThis, tagCONTROLINFO* pControlInfo) {
        *(ushort*)((byte*)pControlInfo + 8) = *(ushort*)((byte*)pThis + 568);
        *(int*)pControlInfo = *(int*)((byte*)pThis + 560);
        *(int*)((byte*)pControlInfo + 12) = *(int*)((byte*)pThis + 572);
        *(int*)((byte*)pControlInfo + 4) = *(int*)((byte*)pThis + 564);
    }
    internal static unsafe uint AddRef(CCoreAFCEditMgrCtrl* pThis) {
        uint result = dah((CCmdTarget*)pThis);
        return result;
    }
    internal static unsafe uint Release(CCoreAFCEditMgrCtrl* pThis) {
        uint result = dag((CCmdTarget*)pThis);
        return result;
    }
    internal static unsafe int QueryInterface(CCoreAFCEditMgrCtrl* pThis, _GUID* riid, void** ppvObject) {
        // The value from daf is narrowed to int and handed back as the HRESULT.
        int result = (int)daf((CCmdTarget*)pThis, (void*)riid, ppvObject);
        return result;
    }
    internal static unsafe int AcceptValue(CCoreAFCEditMgrCtrl* pThis, int value) {
        // Returns 1 whatever value is passed.
        int result = 1;
        return result;
    }
    internal static unsafe dn* InitNodePtr(dn* pThis) {
        *(int*)pThis = 0;
        return pThis;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NodePtrIsNotNull(dn* pThis, int nullValue) {
        if (nullValue != 0) {
            _com_issue_error(-2147467261);
        }
        return *(int*)pThis != 0;
    }
    /// <summary>
    /// Raises a COM error when the holder is empty. Callers therefore get a non-null pointer or an
    /// exception, never null; GetNode, GetNodeList, GetNamedNodeMap and GetDocument2 follow the
    /// same rule.
    /// </summary>
    internal static unsafe MSXML2.IXMLDOMDocument* GetDocument(dr* pThis) {
        if (*(int*)pThis == 0) {
            _com_issue_error(-2147467261);
        }
        return *(MSXML2.IXMLDOMDocument**)pThis;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NodePtrIsNull(dn* pThis, int nullValue) {
        if (nullValue != 0) {
            _com_issue_error(-2147467261);
        }
        return (*(int*)pThis == 0);
    }
    internal static unsafe std.lb* ConstructAllocator(std.lb* allocator) {
        return allocator;
    }
    /// <summary>
    /// Node layout: left link at 0, parent at 4, right at 8, color byte at 20 and nil byte at 21.
    /// </summary>
    internal static unsafe std.kz._Node** GetLeftLink(std.kz._Node* _Pnode) {
        return (std.kz._Node**)_Pnode;
    }
    internal static unsafe std.kz._Node** GetParentLink(std.kz._Node* _Pnode) {
        return (std.kz._Node**)((byte*)_Pnode + 4);
    }
    internal static unsafe std.kz._Node** GetRightLink(std.kz._Node* _Pnode) {
        return (std.kz._Node**)((byte*)_Pnode + 8);
    }
    /// <summary>
    /// The node word is the head node read from container offset 24, and the owner word is the
    /// container's own first word. IteratorEquals later checks that owner word. The null check
    /// comes after the head is already read, and it only reports through _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe std.kl.iterator* GetEnd(std.kl* pThis, std.kl.iterator* returnValue) {
        std.kz._Node* head = (std.kz._Node*)*(int*)((byte*)pThis + 24);
        *(int*)returnValue = 0;
        *(int*)((byte*)returnValue + 4) = (int)head;
        if (pThis == null) {
            _invalid_parameter_noinfo();
        }
        *(int*)returnValue = *(int*)pThis;
        std.kl.iterator* result = returnValue;
        return result;
    }
    [SpecialName]
    internal static unsafe std.lb* ConstructAllocator(std.lb* allocator, std.lb* other) {
        return allocator;
    }
    /// <summary>
    /// Frees with delete whatever count is passed.
    /// </summary>
    internal static unsafe void DeallocateAux(std.lk* allocator, std._Aux_cont* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void DeallocateNode(std.ll* allocator, std.kz._Node* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void DestroyNodePointer(std.lm* allocator, std.kz._Node** _Ptr) {
    }
    internal static unsafe sbyte* GetIsNil(std.kz._Node* _Pnode) {
        return (sbyte*)((byte*)_Pnode + 21);
    }
    /// <summary>
    /// Returns the address of the head node's left slot. GetRightmost and GetRoot return its right
    /// slot at +8 and its parent slot at +4.
    /// </summary>
    internal static unsafe std.kz._Node** GetLeftmost(std.kl* pThis) {
        return (std.kz._Node**)(*(int*)((byte*)pThis + 24) + 0);
    }
    internal static unsafe std.kz._Node** GetRightmost(std.kl* pThis) {
        return (std.kz._Node**)(*(int*)((byte*)pThis + 24) + 8);
    }
    internal static unsafe std.kz._Node** GetRoot(std.kl* pThis) {
        return (std.kz._Node**)(*(int*)((byte*)pThis + 24) + 4);
    }
    internal static unsafe std.kl.iterator* InitIterator(std.kl.iterator* pThis, std.kz._Node* _Pnode, std.kl* _Plist) {
        *(int*)pThis = 0;
        *(int*)((byte*)pThis + 4) = (int)_Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        *(int*)pThis = *(int*)_Plist;
        return pThis;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.kl.const_iterator* pThis, std.kl.const_iterator* _Right) {
        if ((*(int*)pThis == 0) || !(*(int*)pThis == *(int*)_Right)) {
            _invalid_parameter_noinfo();
        }
        return (*(void**)((byte*)pThis + 4) == *(void**)((byte*)_Right + 4));
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(std.kl.const_iterator* pThis, std.kl.const_iterator* _Right) {
        return !IteratorEquals(pThis, _Right);
    }
    internal static unsafe sbyte* GetColor(std.kz._Node* _Pnode) {
        return (sbyte*)((byte*)_Pnode + 20);
    }
    /// <summary>
    /// Frees a subtree without rebalancing. Each pass recurses into the right child, deletes the
    /// current node and moves to its left child. It stops at any node whose nil byte is nonzero, so
    /// the sentinel head is never freed. Example: for root R with children L and X, X's subtree
    /// goes first, then R, then the loop continues at L.
    /// </summary>
    internal static unsafe void EraseSubtree(std.kl* pThis, std.kz._Node* _Rootnode) {
        while (*(sbyte*)((byte*)_Rootnode + 21) == 0) {
            EraseSubtree((std.kl*)pThis, (std.kz._Node*)*(int*)((byte*)_Rootnode + 8));
            std.kz._Node* todel = _Rootnode;
            _Rootnode = *(std.kz._Node**)_Rootnode;
            delete((void*)todel);
        }
    }
    internal static unsafe std.kz._Node* AllocateNodes(std.ll* pThis, uint _Count) {
        std.kz._Node* result = chl(_Count, 0);
        return result;
    }
    internal static unsafe void DestroyNode(std.ll* allocator, std.kz._Node* _Ptr) {
    }
    /// <summary>
    /// Copies the pointer only into a non-null slot; a null slot is silently skipped.
    /// </summary>
    internal static unsafe void ConstructNodePointer(std.lm* allocator, std.kz._Node** _Ptr, std.kz._Node** _Val) {
        std.kz._Node** result;
        if ((result = (std.kz._Node**)_Ptr) != null) {
            *(void**)result = *(void**)_Val;
        }
    }
    internal static unsafe std.kl.const_iterator* InitConstIterator(std.kl.const_iterator* pThis, std.kz._Node* _Pnode, std.kl* _Plist) {
        *(int*)pThis = 0;
        *(int*)((byte*)pThis + 4) = (int)_Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        *(int*)pThis = *(int*)_Plist;
        return pThis;
    }
    internal static unsafe std.kl.const_iterator* IncrementConstIterator(std.kl.const_iterator* pThis) {
        // Returns the same iterator so calls can be chained.
        chc((std.kl.const_iterator*)pThis);
        return pThis;
    }
    internal static unsafe std.kz._Node* GetIteratorNode(std.kl.const_iterator* pThis) {
        std.kz._Node* node = *(std.kz._Node**)((byte*)pThis + 4);
        return node;
    }
    internal static unsafe std.ln* InitNodeAllocator(std.ln* pThis) {
        *(int*)pThis = 0;
        return pThis;
    }
    internal static unsafe std.lo* InitPointerAllocator(std.lo* pThis) {
        *(int*)pThis = 0;
        return pThis;
    }
    internal static unsafe std._Aux_cont* AllocateAux(std.lk* pThis, uint _Count) {
        std._Aux_cont* result = chp(_Count, 0);
        return result;
    }
    internal static unsafe XMLType* LookupXmlType(lq* pThis, sbyte* key) {
        XMLType* result = FindXmlType((lq*)pThis, (sbyte*)key);
        return result;
    }
    internal static unsafe void DestroyNodeLink(std.kz._Node** _Ptr) {
    }
    /// <summary>
    /// Same-address arguments skip all writes, and the byte is left as it was.
    /// </summary>
    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right) {
        if ((void*)_Left != (void*)_Right) {
            sbyte temp = *_Left;
            *_Left = *_Right;
            *_Right = temp;
        }
    }
    internal static unsafe std.lm* CopyPointerAllocator(std.lm* allocator, std.lb* other) {
        return allocator;
    }
    internal static unsafe std.ll* CopyNodeAllocator(std.ll* allocator, std.lb* other) {
        return allocator;
    }
    internal static unsafe void DestroyNodeValue(std.kz._Node* _Ptr) {
    }
    internal static unsafe void ConstructNodeLink(std.kz._Node** _Ptr, std.kz._Node** _Val) {
        std.kz._Node** result;
        if ((result = (std.kz._Node**)_Ptr) != null) {
            *(void**)result = *(void**)_Val;
        }
    }
    internal static unsafe std.lk* CopyAuxAllocator(std.lk* allocator, std.lb* other) {
        return allocator;
    }
    /// <summary>
    /// The first word is a count n, followed by n entry pointers starting at offset 4. Each entry's
    /// string at its own offset 4 is compared with the key, and the scan stops at the first entry
    /// where cum returns 0. Example: with n = 3 and a match at index 1, it returns the pointer at
    /// offset 8. With n = 0 it returns null without comparing. When entries repeat, the earliest
    /// wins.
    /// </summary>
    internal static unsafe XMLType* FindXmlType(lq* pThis, sbyte* key) {
        int i = 0;
        for (; i < *(int*)pThis && cum(*(byte**)((byte*)pThis + 4 + i * 4) + 4, key) != 0; i++) {
        }
        return (i < *(int*)pThis) ? *(XMLType**)((byte*)pThis + 4 + i * 4) : null;
    }
    internal static unsafe MSXML2.IXMLDOMNode* GetNode(dn* pThis) {
        if (*(int*)pThis == 0) {
            _com_issue_error(-2147467261);
        }
        return *(MSXML2.IXMLDOMNode**)pThis;
    }
    internal static unsafe int HasRuntimeClass(COleObjectFactory* pThis) {
        // 1 when the word at offset 36 is nonzero, otherwise 0.
        int result = (*(int*)((byte*)pThis + 36) != 0) ? 1 : 0;
        return result;
    }
    internal static unsafe void delete(void* pointer, void* place) {
    }
    /// <summary>
    /// Placement form: allocates nothing and hands back the caller's memory.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where) {
        void* result = _Where;
        return result;
    }
    /// <summary>
    /// The window handle is read from offset 32 of the CWnd, and the call waits for the target
    /// window to process the message. SendWindowMessageDirect behaves the same way.
    /// </summary>
    internal static unsafe int SendWindowMessage(CWnd* pThis, uint message, uint wParam, int lParam) {
        int result = SendMessageA(*(int*)((byte*)pThis + 32), message, wParam, lParam);
        return result;
    }
    internal static unsafe int SendWindowMessageDirect(CWnd* pThis, uint message, uint wParam, int lParam) {
        int result = SendMessageA(*(int*)((byte*)pThis + 32), message, wParam, lParam);
        return result;
    }
    internal static unsafe void BringToTop(CWnd* pThis) {
        BringWindowToTop(*(int*)((byte*)pThis + 32));
    }
    /// <summary>
    /// A null source yields an empty holder (0). Otherwise the ANSI text is converted up to its
    /// terminator (length -1), and a failed conversion raises through bnr with a fixed HRESULT.
    /// </summary>
    internal static unsafe ATL.CComBSTR* InitBstrFromAnsi(ATL.CComBSTR* pThis, sbyte* pSrc) {
        if (pSrc != null) {
            *(int*)pThis = (int)A2WBSTR((sbyte*)pSrc, -1);
            if (*(int*)pThis == 0) {
                bnr(-2147024882);
            }
        } else {
            *(int*)pThis = 0;
        }
        return pThis;
    }
    internal static unsafe void CleanupExceptionLink(AFX_EXCEPTION_LINK* link) {
        // The link argument is not used.
        AfxTryCleanup();
    }
    internal static unsafe int GetPtrArrayCount(CPtrArray* pThis) {
        int result = *(int*)((byte*)pThis + 8);
        return result;
    }
    internal static unsafe void UpdateWindowNow(CWnd* pThis) {
        UpdateWindow(*(int*)((byte*)pThis + 32));
    }
    internal static unsafe void InvalidateWindow(CWnd* pThis, int bErase) {
        // A null rectangle marks the whole client area for repainting.
        InvalidateRect(*(int*)((byte*)pThis + 32), 0, bErase);
    }
    /// <summary>
    /// Works only because CRect and RECT share one layout; no copy is made.
    /// </summary>
    internal static unsafe tagRECT* ToRect(CRect* rect) {
        return (tagRECT*)rect;
    }
    /// <summary>
    /// A null object yields a null handle; otherwise the handle is stored at offset 4.
    /// </summary>
    internal static unsafe void* GetSafeHandle(CGdiObject* gdiObject) {
        return gdiObject != null ? *(void**)((byte*)gdiObject + 4) : null;
    }
    internal static unsafe void FillRectangle(CDC* pThis, tagRECT* lpRect, CBrush* pBrush) {
        // The DC handle sits at offset 4 of the CDC. The brush goes through GetSafeHandle, so a
        // null brush passes a null handle.
        FillRect(*(int*)((byte*)pThis + 4), lpRect, (HBRUSH__*)GetSafeHandle((CGdiObject*)pBrush));
    }
    internal static unsafe long GetTime(long* _Time) {
        // When _Time is not null, _time64 also stores the result there.
        long result = _time64(_Time);
        return result;
    }
    internal static unsafe void RegisterModuleCleanup() {
        _atexit_m((delegate*<void>)(&ciq));
    }
    internal static unsafe CoreAFCXmlMethod* GetXmlMethod(CMethodEditDlg* pThis) {
        CoreAFCXmlMethod* result = *(CoreAFCXmlMethod**)((byte*)pThis + 592);
        return result;
    }
    internal static unsafe void DataTabDoDataExchange(DataTab* pThis, CDataExchange* pDX) {
        // The control bound at 188 is the same list object that the other DataTab helpers pass to
        // blt, blo and blr.
        DDX_Control(pDX, 2099, (CWnd*)((byte*)pThis + 188));
        DDX_Control(pDX, 2075, (CWnd*)((byte*)pThis + 312));
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataTabUpdateModified(DataTab* pThis) {
        // Passes bit 1 with blt's result for the list, then reports whether the word at offset 160
        // is nonzero.
        daz((CEditorPropertyPage*)pThis, 1, blt((CDataChannelList*)((byte*)pThis + 188)));
        return (*(int*)((byte*)pThis + 160) != 0);
    }
    /// <summary>
    /// cyx gets 0 here, but 1 in DataTabApply and DataTabOnKillActive. The byte at offset 148 is
    /// set only after both calls.
    /// </summary>
    internal static unsafe void DataTabInitialize(DataTab* pThis) {
        blo((CDataChannelList*)((byte*)pThis + 188));
        cyx((CWnd*)pThis, 0);
        *(sbyte*)((byte*)pThis + 148) = 1;
    }
    internal static unsafe void DataTabApply(DataTab* pThis) {
        // cyx runs before blr, so blr works on whatever the first call left.
        cyx((CWnd*)pThis, 1);
        blr((CDataChannelList*)((byte*)pThis + 188));
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataTabOnKillActive(DataTab* pThis) {
        cyx((CWnd*)pThis, 1);
        // Always returns true, so this handler never keeps the page active.
        return true;
    }
    internal static unsafe void DataTabOnItemChanging(DataTab* pThis, tagNMHDR* pNMH, int* pResult) {
        // Tests the bit with value 2 in the notification word at offset 20: for example, 3 yields
        // 1 and 1 yields 0.
        if ((*(int*)((byte*)pNMH + 20) & 2) != 0) {
            *(int*)pResult = 1;
        } else {
            *(int*)pResult = 0;
        }
    }
    internal static unsafe AFX_MSGMAP* DataTabGetMessageMap(DataTab* pThis) {
        AFX_MSGMAP* result = cjl();
        return result;
    }
    internal static unsafe HICON__* SetButtonIcon(CButton* pThis, HICON__* hIcon) {
        // Sends message 247 with wParam 1, and returns the handle the button gives back, cast to
        // an icon handle.
        HICON__* result = (HICON__*)SendMessageA(*(int*)((byte*)pThis + 32), 247, 1, (int)hIcon);
        return result;
    }
    internal static unsafe void RegisterDataTabCleanup() {
        _atexit_m((delegate*<void>)(&cjq));
    }
    internal static unsafe dp* InitNodeListPtr(dp* pThis) {
        *(int*)pThis = 0;
        return pThis;
    }
    internal static unsafe MSXML2.IXMLDOMNodeList* GetNodeList(dp* pThis) {
        if (*(int*)pThis == 0) {
            _com_issue_error(-2147467261);
        }
        return *(MSXML2.IXMLDOMNodeList**)pThis;
    }
    internal static unsafe dq* InitNamedNodeMapPtr(dq* pThis) {
        *(int*)pThis = 0;
        return pThis;
    }
    internal static unsafe MSXML2.IXMLDOMNamedNodeMap* GetNamedNodeMap(dq* pThis) {
        if (*(int*)pThis == 0) {
            _com_issue_error(-2147467261);
        }
        return *(MSXML2.IXMLDOMNamedNodeMap**)pThis;
    }
    internal static unsafe ev* InitDocument2Ptr(ev* pThis) {
        *(int*)pThis = 0;
        return pThis;
    }
    internal static unsafe MSXML2.IXMLDOMDocument2* GetDocument2(ev* pThis) {
        if (*(int*)pThis == 0) {
            _com_issue_error(-2147467261);
        }
        return *(MSXML2.IXMLDOMDocument2**)pThis;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BstrEquals(ATL.CComBSTR* pThis, ATL.CComBSTR* bstrSrc) {
        // VarBstrCmp reports equality as 1; the other results, including a null result, count as
        // unequal.
        return VarBstrCmp(*(char**)pThis, *(char**)bstrSrc, 1024, 0) == 1;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BstrNotEqualsAnsi(ATL.CComBSTR* pThis, sbyte* pszSrc) {
        return !ckj((ATL.CComBSTR*)pThis, (sbyte*)pszSrc);
    }
    internal static unsafe void DestroyException(CException* exception) {
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BstrEqualsNull(ATL.CComBSTR* pThis, int nNull) {
        // nNull is ignored; the answer depends only on whether the stored pointer is 0.
        return !(*(int*)pThis != 0);
    }
    /// <summary>
    /// Lets callers write an out-parameter BSTR straight into the holder; any string already held
    /// is not freed here.
    /// </summary>
    internal static unsafe char** GetBstrAddress(ATL.CComBSTR* pThis) {
        return (char**)pThis;
    }
    internal static unsafe void RegisterBstrCleanup() {
        _atexit_m((delegate*<void>)(&ckt));
    }
    /// <summary>
    /// Offset 4 starts at 0 and offset 8 starts at 1. With fCopy and a non-null source the block
    /// owns a fresh byte-exact copy, and a failed allocation raises. Otherwise it keeps bstr
    /// itself, null included, and FreeBstrData will later free it.
    /// </summary>
    internal static unsafe _bstr_t.Data_t* InitBstrData(_bstr_t.Data_t* pThis, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy) {
        *(int*)((byte*)pThis + 4) = 0;
        *(int*)((byte*)pThis + 8) = 1;
        if (fCopy && (bstr != null)) {
            *(int*)pThis = (int)SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
            if (*(int*)pThis == 0) {
                _com_issue_error(-2147024882);
            }
        } else {
            *(int*)pThis = (int)bstr;
        }
        return pThis;
    }
    internal static unsafe int MethodEditDlgIsEmpty(CMethodEditDlg* pThis) {
        int result = (*(int*)((byte*)pThis + 576) == 0) ? 1 : 0;
        return result;
    }
    /// <summary>
    /// Binds 20 controls. Float fields go through DDX_TalrelorXmlFloat, combo selections through
    /// DDX_CBIndex and text at 1824 through DDX_Text.
    /// </summary>
    internal static unsafe void GeneralTabDoDataExchange(GeneralTab* pThis, CDataExchange* pDX) {
        DDX_Control(pDX, 2128, (CWnd*)((byte*)pThis + 188));
        DDX_Control(pDX, 2110, (CWnd*)((byte*)pThis + 272));
        // A zero result throws a user exception, which ends the exchange here, so none of the
        // later controls or fields are exchanged in that pass.
        if (DDX_TalrelorXmlFloat(pDX, 2110, (float*)((byte*)pThis + 356)) == 0) {
            AfxThrowUserException();
        }
        DDX_Control(pDX, 2130, (CWnd*)((byte*)pThis + 360));
        DDX_CBIndex(pDX, 2130, (int*)((byte*)pThis + 444));
        DDX_Control(pDX, 2119, (CWnd*)((byte*)pThis + 448));
        if (DDX_TalrelorXmlFloat(pDX, 2119, (float*)((byte*)pThis + 532)) == 0) {
            AfxThrowUserException();
        }
        DDX_Control(pDX, 2120, (CWnd*)((byte*)pThis + 536));
        DDX_Control(pDX, 2131, (CWnd*)((byte*)pThis + 620));
        DDX_CBIndex(pDX, 2131, (int*)((byte*)pThis + 704));
        DDX_Control(pDX, 2122, (CWnd*)((byte*)pThis + 708));
        if (DDX_TalrelorXmlFloat(pDX, 2122, (float*)((byte*)pThis + 792)) == 0) {
            AfxThrowUserException();
        }
        DDX_Control(pDX, 2123, (CWnd*)((byte*)pThis + 796));
        DDX_Control(pDX, 2132, (CWnd*)((byte*)pThis + 880));
        DDX_CBIndex(pDX, 2132, (int*)((byte*)pThis + 964));
        DDX_Control(pDX, 2125, (CWnd*)((byte*)pThis + 968));
        if (DDX_TalrelorXmlFloat(pDX, 2125, (float*)((byte*)pThis + 1052)) == 0) {
            AfxThrowUserException();
        }
        DDX_Control(pDX, 2126, (CWnd*)((byte*)pThis + 1056));
        DDX_Control(pDX, 2133, (CWnd*)((byte*)pThis + 1140));
        DDX_CBIndex(pDX, 2133, (int*)((byte*)pThis + 1224));
        DDX_Control(pDX, 2106, (CWnd*)((byte*)pThis + 1228));
        DDX_Control(pDX, 2107, (CWnd*)((byte*)pThis + 1312));
        DDX_Control(pDX, 2108, (CWnd*)((byte*)pThis + 1396));
        DDX_Control(pDX, 2058, (CWnd*)((byte*)pThis + 1480));
        if (DDX_TalrelorXmlFloat(pDX, 2058, (float*)((byte*)pThis + 1564)) == 0) {
            AfxThrowUserException();
        }
        DDX_Control(pDX, 2115, (CWnd*)((byte*)pThis + 1568));
        DDX_Control(pDX, 2117, (CWnd*)((byte*)pThis + 1652));
        if (DDX_TalrelorXmlFloat(pDX, 2117, (float*)((byte*)pThis + 1736)) == 0) {
            AfxThrowUserException();
        }
        DDX_Control(pDX, 2072, (CWnd*)((byte*)pThis + 1740));
        DDX_Text(pDX, 2072, (ATL.cd*)((byte*)pThis + 1824));
        DDX_Control(pDX, 2075, (CWnd*)((byte*)pThis + 1828));
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GeneralTabUpdateModified(GeneralTab* pThis) {
        // Each call passes a distinct power-of-two bit from 2 to 32768, together with whether the
        // page value differs from the value stored at a fixed offset in the object at offset 184.
        // Floats are compared exactly, so 1.5 against 1.5 passes false, but any tiny rounding
        // difference passes true.
        daz((CEditorPropertyPage*)pThis, 2, *(float*)((byte*)pThis + 356) != dcf(*(int*)((byte*)pThis + 184) + 8720));
        daz((CEditorPropertyPage*)pThis, 4, *(int*)((byte*)pThis + 444) != dce(*(int*)((byte*)pThis + 184) + 80, 0, 0));
        daz((CEditorPropertyPage*)pThis, 8, *(float*)((byte*)pThis + 532) != dcf(*(int*)((byte*)pThis + 184) + 208));
        daz((CEditorPropertyPage*)pThis, 16, *(int*)((byte*)pThis + 704) != dce(*(int*)((byte*)pThis + 184) + 336, 0, 0));
        daz((CEditorPropertyPage*)pThis, 32, *(float*)((byte*)pThis + 792) != dcf(*(int*)((byte*)pThis + 184) + 464));
        daz((CEditorPropertyPage*)pThis, 64, *(int*)((byte*)pThis + 964) != dce(*(int*)((byte*)pThis + 184) + 8848, 0, 0));
        // Bit 128 is passed only when combo index 2 is selected. With any other index this call
        // does not happen at all, which matches GeneralTabUpdateControls.
        if (*(int*)((byte*)pThis + 964) == 2) {
            daz((CEditorPropertyPage*)pThis, 128, *(float*)((byte*)pThis + 1052) != dcf(*(int*)((byte*)pThis + 184) + 8976));
        }
        daz((CEditorPropertyPage*)pThis, 256, *(int*)((byte*)pThis + 1224) != dce(*(int*)((byte*)pThis + 184) + 592, 0, 0));
        // The button state is read live with message 240 from the window handle 32 bytes into each
        // control, not from a field kept on the page.
        daz((CEditorPropertyPage*)pThis, 512, SendMessageA(*(int*)((byte*)pThis + 1228 + 32), 240, 0, 0) != dcd(*(int*)((byte*)pThis + 184) + 720));
        daz((CEditorPropertyPage*)pThis, 1024, SendMessageA(*(int*)((byte*)pThis + 1312 + 32), 240, 0, 0) != dcd(*(int*)((byte*)pThis + 184) + 9104));
        daz((CEditorPropertyPage*)pThis, 2048, SendMessageA(*(int*)((byte*)pThis + 1396 + 32), 240, 0, 0) != dcd(*(int*)((byte*)pThis + 184) + 848));
        daz((CEditorPropertyPage*)pThis, 4096, *(float*)((byte*)pThis + 1564) != dcf(*(int*)((byte*)pThis + 184) + 9232));
        daz((CEditorPropertyPage*)pThis, 8192, SendMessageA(*(int*)((byte*)pThis + 1568 + 32), 240, 0, 0) != dcd(*(int*)((byte*)pThis + 184) + 9360));
        daz((CEditorPropertyPage*)pThis, 16384, *(float*)((byte*)pThis + 1736) != dcf(*(int*)((byte*)pThis + 184) + 9488));
        // cum returning nonzero counts the text as changed.
        sbyte* storedText = dcc(*(int*)((byte*)pThis + 184) + 9616);
        daz((CEditorPropertyPage*)pThis, 32768, cum((ATL.cd*)((byte*)pThis + 1824), storedText) != 0);
        return (*(int*)((byte*)pThis + 160) != 0);
    }
    internal static unsafe void GeneralTabUpdateControls(GeneralTab* pThis) {
        // Both controls get 1 only when the combo at offset 964 holds index 2, and 0 for any other
        // index.
        dbp((CWnd*)((byte*)pThis + 968), (*(int*)((byte*)pThis + 964) == 2) ? 1 : 0);
        dbp((CWnd*)((byte*)pThis + 1056), (*(int*)((byte*)pThis + 964) == 2) ? 1 : 0);
    }
}
