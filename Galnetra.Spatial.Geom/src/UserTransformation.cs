using System;

namespace Galnetra.Spatial.Geom
{
	/// <summary>
	/// Summary description for UserTransformation.
	/// </summary>
	public class UserTransformation : ITransformation
	{
		private ITransformation m_trans;
		private string m_assemblyName;
		private string m_params;

		/// <summary>
		/// Sets up a transformation which use external implement
		/// </summary>
		/// <param name="assemblyName">dll file name, which should contains ITransformation data type</param>
		/// <param name="parameters">parameters which passed to TransformParams</param>
		/// <see cref="ITransformation"/>
		public UserTransformation(string assemblyName, string parameters)
		{
			// Loading fails with an exception if the file cannot be found or loaded.
			System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(assemblyName);
			m_assemblyName = assemblyName;

			// The first concrete type found that implements ITransformation is used; later matches
			// are ignored, and if none match m_trans stays null and TransformCoord will throw.
			foreach (Type t in assembly.GetTypes())
			{
				foreach (Type it in t.GetInterfaces())
				{
					if (it.Equals(typeof(ITransformation)) && !t.IsAbstract)
					{
						m_trans = (ITransformation)System.Activator.CreateInstance(t);
						// The TransformParams property below hands the parameters on to the loaded
						// instance.
						TransformParams = parameters;
						return;
					}
				}
			}	
		}
	
		public string AssemblyName
		{
			get { return m_assemblyName; }
		}

		#region ITransformation 成员

		public Coordinate TransformCoord(Coordinate c)
		{
			return m_trans.TransformCoord(c);
		}

		public string TransformParams
		{
			get
			{
				return this.m_params;
				
			}
			set
			{
				this.m_params = value;
				m_trans.TransformParams = value;
			}
		}

		#endregion
	}
}
