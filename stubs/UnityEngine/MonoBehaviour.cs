// Part of the engine stand-in: Unity's MonoBehaviour, coroutines, yield instructions and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized]
		internal bool m_Awoken;
		[NonSerialized]
		internal bool m_Started;
		[NonSerialized]
		internal bool m_EnableSent;

		internal override void OnEnabledChanged()
		{
			if (m_Awoken && m_GameObject != null && m_GameObject.activeInHierarchy)
			{
				if (m_Enabled && !m_EnableSent)
				{
					m_EnableSent = true;
					Engine.CallMessage(this, "OnEnable", null);
				}
				else if (!m_Enabled && m_EnableSent)
				{
					m_EnableSent = false;
					Engine.CallMessage(this, "OnDisable", null);
				}
			}
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutine.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			System.Reflection.MethodInfo m = Engine.FindMethod(GetType(), methodName, value != null ? 1 : 0);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object r = m.GetParameters().Length == 1 ? m.Invoke(this, new object[] { value }) : m.Invoke(this, null);
			IEnumerator routine = r as IEnumerator;
			if (routine == null)
			{
				return null;
			}
			return Coroutine.Start(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines)
			{
				if (c.m_Owner == this && c.m_MethodName == methodName)
				{
					c.Stop();
				}
			}
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in Engine.coroutines)
			{
				if (c.m_Owner == this && c.m_Routine == routine)
				{
					c.Stop();
				}
			}
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && routine.m_Owner == this)
			{
				routine.Stop();
			}
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.InvokeEntry { owner = this, method = methodName, time = Time.time + time });
		}

		public void CancelInvoke()
		{
			foreach (Engine.InvokeEntry e in Engine.invokes)
			{
				if (e.owner == this)
				{
					e.cancelled = true;
				}
			}
		}

		public void CancelInvoke(string methodName)
		{
			foreach (Engine.InvokeEntry e in Engine.invokes)
			{
				if (e.owner == this && e.method == methodName)
				{
					e.cancelled = true;
				}
			}
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		enum Wait
		{
			Frame,
			Seconds,
			EndOfFrame,
			Www,
			Other
		}

		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_Done;
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		Wait m_Wait;
		int m_Frame;
		float m_Until;
		WWW m_Www;
		Coroutine m_Other;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				return null;
			}
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_Routine = routine;
			c.m_MethodName = methodName;
			c.m_Stack.Push(routine);
			Engine.coroutines.Add(c);
			c.Advance();
			return c;
		}

		internal void Stop()
		{
			m_Done = true;
		}

		// Whether the coroutine can resume now; endOfFrame marks the phase after OnGUI.
		internal bool Ready(bool endOfFrame)
		{
			switch (m_Wait)
			{
				case Wait.EndOfFrame: return endOfFrame;
				case Wait.Seconds: return !endOfFrame && Time.frameCount >= m_Frame && Time.time >= m_Until;
				case Wait.Www: return !endOfFrame && m_Www.isDone;
				case Wait.Other: return !endOfFrame && (m_Other == null || m_Other.m_Done);
				default: return !endOfFrame && Time.frameCount >= m_Frame;
			}
		}

		internal void Advance()
		{
			while (!m_Done)
			{
				if (m_Stack.Count == 0)
				{
					m_Done = true;
					// A coroutine waiting for this one goes on at once.
					foreach (Coroutine c in Engine.coroutines.ToArray())
					{
						if (!c.m_Done && c.m_Wait == Wait.Other && c.m_Other == this)
						{
							c.Advance();
						}
					}
					return;
				}
				IEnumerator top = m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					m_Done = true;
					return;
				}
				if (m_Done)
				{
					return;
				}
				if (!more)
				{
					m_Stack.Pop();
					continue;
				}
				object y = top.Current;
				m_Frame = Time.frameCount + 1;
				if (y is IEnumerator nested)
				{
					m_Stack.Push(nested);
					continue;
				}
				if (y is WaitForSeconds w)
				{
					m_Wait = Wait.Seconds;
					m_Until = Time.time + w.m_Seconds;
				}
				else if (y is WaitForEndOfFrame)
				{
					m_Wait = Wait.EndOfFrame;
				}
				else if (y is WWW www)
				{
					m_Wait = Wait.Www;
					m_Www = www;
				}
				else if (y is Coroutine other)
				{
					m_Wait = Wait.Other;
					m_Other = other;
				}
				else
				{
					m_Wait = Wait.Frame;
				}
				return;
			}
		}
	}
}
