using System;

namespace PrireLin.Net.Protocol
{
	/// <summary>
	/// A protocol command: binds a message code to the type its body is read as. Subclasses mark
	/// themselves with [Cmd(code, type, desc)], or set the fields in their constructor.
	/// </summary>
	public class Command
	{
		protected int _code;
		protected Type _resultType;
		protected string _desc;

		public Command()
		{
			CmdAttribute cmd = Attribute.GetCustomAttribute(GetType(), typeof(CmdAttribute), false) as CmdAttribute;
			if (cmd != null)
			{
				_code = cmd.code;
				_resultType = cmd.type;
				_desc = cmd.desc;
			}
		}

		public int code
		{
			get { return _code; }
		}

		public Type resultType
		{
			get { return _resultType; }
		}

		public string desc
		{
			get { return _desc; }
		}
	}
}
