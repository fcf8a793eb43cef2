/*
 * Attribute tagging a target with a numeric command code, an associated Type and an optional
 * description. All three values are fixed by the constructor and are read-only afterwards.
 */
using System;
using System.Net.Sockets;
using JsonFx.Json;
using UnityEngine;
using PrireLin.Managers;

namespace PrireLin.Net.Protocol
{
	public class CmdAttribute:Attribute
	{
		private int _code;
		public  int code {
			get { return _code; }
		}
				   
        private string _desc;
        public string desc
        {
            get { return _desc; }
        }
        private Type _type;
        public Type type
        {
            get { return _type; }
        }
		
        public CmdAttribute(int code, Type type, string desc = "")
		{
            _code = code;
            _type = type;
            _desc = desc;
		}
	}
}
