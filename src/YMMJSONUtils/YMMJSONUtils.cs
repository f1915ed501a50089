/*
 * Enums naming JSON value kinds and floating-point number sizes.
 */
using System;

namespace YMMJSONUtils {
    public enum JObjectKind {
        Object,
        Array,
        String,
        Number,
        Boolean,
        Null
    }

    public enum FloatSize {
        Double,
        Single
    }
}
