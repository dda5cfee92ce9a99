using System;

namespace Brilabex.Admin.Biz.Entity;

/// <summary>Base of all business entities; Sid is the primary key, -1 until the entity is stored.</summary>
[Serializable]
public class BaseBusinessObject
{
    public int Sid { get; set; } = -1;
}
