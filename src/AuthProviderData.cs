/*
 * Serializable holder for an Id, a Token, an ExpireAt time and a string-to-string Extra map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AuthProviderData
{

    public String Id { get; set; }

    public String Token { get; set; }

    public DateTime ExpireAt { get; set; }

    // Extra data
    public Dictionary<String, String> Extra { get; set; }
}
