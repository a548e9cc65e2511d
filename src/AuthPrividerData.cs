/*
 * Serializable subclass of AuthProviderData that adds no members of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class AuthPrividerData : AuthProviderData
{

}
