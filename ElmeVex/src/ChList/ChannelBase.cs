using System;
using System.Collections;

namespace ElmeVex.ChList
{
	/// <summary>
	/// Сводное описание для ChannelBase.
	/// </summary>
	public class ChannelBase : IComparer
	{
		// -- Данные --
		private bool m_bSorted;

		// -- Конструктор и реализация IComparer (для сравнения записей) --

		public int Compare(Object o1, Object o2)
        {
			// Orders channels by ID. FindChannel's binary search relies on this same ordering.
			MinoBex.CChannel cn1 = (MinoBex.CChannel)o1;
			MinoBex.CChannel cn2 = (MinoBex.CChannel)o2;
			return cn1.m_ID.CompareID(cn2.m_ID);
		}

		// Описание: Сортировать всю базу
		public void Sort()
		{
			m_Channels.Sort(this);
			m_bSorted = true;
		}

		// Описание: Найти запись по уникальному ключу
		public MinoBex.CChannel FindChannel(MinoBex.CChannelID id)
		{
			// Sorts on the first lookup after Load. Entries added to m_Channels directly must be
			// followed by Sort() to be found.
			if(!m_bSorted)
				Sort();
			//запрограмируем бинарный поиск в сортированном массиве
			int indexLow = 0;
			int indexHigh = m_Channels.Count - 1;
			while(indexLow <= indexHigh)
			{
				int indexMiddle = ( indexLow + indexHigh ) >> 1;
				int res = ((MinoBex.CChannel)m_Channels[indexMiddle]).m_ID.CompareID(id);
				if(res == 0)
				{
					indexLow = indexMiddle;
					break;
				}
				if(res < 0)
					indexLow = indexMiddle + 1;
				else
					indexHigh = indexMiddle - 1;
			}
			// проверим, есть ли такая запись в базе
			if(indexLow >= m_Channels.Count || ((MinoBex.CChannel)m_Channels[indexLow]).m_ID.CompareID(id) != 0)
				indexLow = -1;
			// Without a match the loop leaves indexLow at the insertion point, which the check
			// above rejects. An empty list gives indexLow 0 and so null.
			return indexLow > -1 ? (MinoBex.CChannel)m_Channels[indexLow] : null;
		}
	
		// -- Управление листом --
		// Описание: Загрузить лист
		public void Load(string path)
		{
			m_bSorted = false;
			// Загрузить лист
			m_Channels = ChFormat.List.LoadChannelList(path);
			// After Load, m_Channels is never null.
			if(m_Channels == null)
				m_Channels = new ArrayList();
		}

		// Описание: Сохранить лист на диск
		public void Save(string path)
		{
			ChFormat.List.SaveChannelList(path, m_Channels);
		}

		// -- Интерфейс использования --
		public ArrayList m_Channels = new ArrayList();
	}
}
