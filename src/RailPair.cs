/// <summary>
/// Holds up to two rails in one cell, derived from an eight-bit direction mask. Setting Mask picks
/// the first two valid two-bit direction pairs, keeps rails that already match them, destroys those
/// that don't, and builds missing ones with the pending BuildDelay, which is then reset. When both
/// rails share a direction bit, CanSwap holds, Primary carries the arrow and Swap exchanges the
/// two. AutoRecreateMask holds directions that the mask falls back to when it is set to zero.
/// </summary>
public class RailPair {
    /// <summary>
    /// Passed to each Rail this pair creates; it is read only when a rail is built.
    /// </summary>
    public bool Simulate;
    private Rail _primary;
    private Rail _secondary;
    /// <summary>
    /// Delay handed to rails built by the next effective Mask change, then reset to zero.
    /// </summary>
    public float BuildDelay;
    private Cell _cell;
    private int _mask;
    private int _autoRecreateMask;
    /// <summary>
    /// Defaults to 255, with all eight direction bits set.
    /// </summary>
    public int AllowedDirections = 255;
    public RailPair(Cell cell) {
        _cell = cell;
    }
    public Rail Primary {
        get {
            return _primary;
        }
    }
    public Rail Secondary {
        get {
            return _secondary;
        }
    }
    /// <summary>
    /// True if either rail present is used; setting it applies the value to each rail present.
    /// </summary>
    public bool Used {
        get {
            bool used = false;
            if (Primary != null) {
                used = used || Primary.Used;
            }
            if (Secondary != null) {
                used = used || Secondary.Used;
            }
            return used;
        }
        set {
            if (Primary != null) {
                Primary.Used = value;
            }
            if (Secondary != null) {
                Secondary.Used = value;
            }
        }
    }
    public bool ArrowUsed {
        get {
            bool arrowUsed = false;
            if (Primary != null) {
                arrowUsed = arrowUsed || Primary.ArrowUsed;
            }
            if (Secondary != null) {
                arrowUsed = arrowUsed || Secondary.ArrowUsed;
            }
            return arrowUsed;
        }
    }
    /// <summary>
    /// Needs both rails and at least one shared direction bit, e.g. masks 0b0011 and 0b0101 share
    /// bit 0, so 3 &amp; 5 = 1 and swapping is possible.
    /// </summary>
    public bool CanSwap {
        get {
            return Primary != null && Secondary != null && (Primary.Mask & Secondary.Mask) != 0;
        }
    }
    /// <summary>
    /// Swapping is refused while either rail's arrow is in use.
    /// </summary>
    public bool AllowSwap {
        get {
            return !ArrowUsed && CanSwap;
        }
    }
    /// <summary>
    /// Exchanges the references, then refreshes the arrow flags so the new Primary carries the
    /// arrow.
    /// </summary>
    public void Swap() {
        Rail rail = Primary;
        _primary = Secondary;
        _secondary = rail;
        UpdateRailPointTypes();
    }
    /// <summary>
    /// Setting it merges its bits into the mask, and a Mask set to zero falls back to them, so
    /// clearing the cell cannot remove those directions; a nonzero Mask replaces them.
    /// </summary>
    public int AutoRecreateMask {
        get {
            return _autoRecreateMask;
        }
        set {
            _autoRecreateMask = value;
            Mask = _mask | _autoRecreateMask;
        }
    }
    /// <summary>
    /// False when the mask holds only the auto-recreate bits, because setting Mask to zero would
    /// restore that same mask.
    /// </summary>
    public bool CanDelete {
        get {
            return _mask != _autoRecreateMask;
        }
    }
    public int Mask {
        get {
            return _mask;
        }
        set {
            // Equal values return early, so BuildDelay is kept and no rail is rebuilt.
            if (_mask != value) {
                _mask = value == 0 ? _autoRecreateMask : value;
                int maskA = 0;
                int maskB = 0;
                // Scans pairs of the 8 direction bits in order; the break leaves the inner loop
                // and the outer one stops too once maskB is set.
                for (int i = 0; i < 7 && maskB == 0; ++i) {
                    for (int j = i + 1; j < 8; ++j) {
                        // Example: with _mask 0b0111 and both pairs valid, i=0 yields 0b011 as
                        // maskA and 0b101 as maskB, so the 0b110 pair is never reached.
                        int mask = (1 << i) | (1 << j);
                        if ((_mask & mask) == mask && Rail.IsMaskValid(mask)) {
                            if (maskA == 0) {
                                maskA = mask;
                            } else {
                                maskB = mask;
                                break;
                            }
                        }
                    }
                }
                // Primary's mask before the rework, used below to detect that Primary now carries
                // a different pair.
                int oldMask = Primary != null ? Primary.Mask : 0;
                if (Primary != null && Primary.Mask != maskA) {
                    // A Secondary that already matches maskA is reused by exchanging the
                    // references instead of rebuilding.
                    if (Secondary != null && Secondary.Mask == maskA) {
                        Rail tmp = Secondary;
                        _secondary = Primary;
                        _primary = tmp;
                    } else if (maskB != 0 && Primary.Mask == maskB) {
                        int tmp = maskB;
                        maskB = maskA;
                        maskA = tmp;
                    } else {
                        // Otherwise Primary fits neither pair and is destroyed so a new one can be
                        // built.
                        Primary.Destroy();
                        _primary = null;
                    }
                }
                // A Secondary not matching maskB is removed, and the remaining Primary loses its
                // used and arrow state.
                if (Secondary != null && Secondary.Mask != maskB) {
                    Secondary.Destroy();
                    _secondary = null;
                    if (Primary != null) {
                        Primary.Used = false;
                        Primary.Arrow = false;
                    }
                }
                // Each nonzero pair that has no rail gets a new one built with the pending
                // BuildDelay.
                if (maskA != 0 && Primary == null) {
                    _primary = new Rail(_cell, maskA, Simulate, BuildDelay, Rail.VisualMode.Constant);
                }
                if (maskB != 0 && Secondary == null) {
                    _secondary = new Rail(_cell, maskB, Simulate, BuildDelay, Rail.VisualMode.Constant);
                }
                // If Primary's mask changed from a nonzero old one while both rails exist, Swap
                // puts the other rail first; a lone Secondary is likewise moved to Primary. Both
                // paths end by refreshing arrows.
                if (Primary != null && Secondary != null && Primary.Mask != oldMask && oldMask != 0) {
                    Swap();
                } else if (Primary == null && Secondary != null) {
                    Swap();
                } else {
                    UpdateRailPointTypes();
                }
                // The delay applies only to rails built by this one change.
                BuildDelay = 0;
            }
        }
    }
    /// <summary>
    /// When CanSwap holds, Primary gets the arrow and Secondary loses it; otherwise the arrows of
    /// both rails present are cleared.
    /// </summary>
    private void UpdateRailPointTypes() {
        if (CanSwap) {
            if (Secondary == null) {
                if (Primary != null) {
                    Primary.Arrow = false;
                }
            } else {
                if (Primary != null) {
                    Primary.Arrow = true;
                }
                Secondary.Arrow = false;
            }
        } else {
            if (Primary != null) {
                Primary.Arrow = false;
            }
            if (Secondary != null) {
                Secondary.Arrow = false;
            }
        }
    }
    /// <summary>
    /// Returns Primary, else Secondary, if its mask contains every bit of the given mask, or null;
    /// a mask of 0 matches any rail present.
    /// </summary>
    public Rail Find(int mask) {
        if (Primary != null && (Primary.Mask & mask) == mask) {
            return Primary;
        }
        if (Secondary != null && (Secondary.Mask & mask) == mask) {
            return Secondary;
        }
        return null;
    }
}
