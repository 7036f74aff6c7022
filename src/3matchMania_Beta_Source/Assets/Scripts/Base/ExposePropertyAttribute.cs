/*
 * A marker attribute with no data; it may be placed only on fields and properties.
 */
using System;


[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class ExposePropertyAttribute : Attribute
{
    public ExposePropertyAttribute()
    {
    }
}
