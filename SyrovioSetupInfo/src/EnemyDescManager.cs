/*
 * Keeps the list of enemy descriptors behind a static instance that exists only after Create and
 * is cleared by Destroy. Entries can be looked up by index or name, removed, added as a built-in
 * default, and saved to or loaded from XML through GenericIO. Content/EnemiesDesc.xml is used when
 * no filename is given. Loading replaces the whole list, and a null load result becomes an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Shared.Utils;

namespace SyrovioSetupInfo
{
    public class EnemyDescManager
    {
        #region Constants

        public const string DefaultEnemiesFilename = "Content/EnemiesDesc.xml";

        #endregion

        #region Properties

        public static EnemyDescManager Instance
        {
            get { return instance; }
        }

        public int NumEnemies
        {
            get { return enemies.Count; }
        }

        /// <summary>
        /// A new wrapper over the live list on each read. Callers can't add or remove through it
        /// but do see later changes. A wrapper taken before LoadEnemyDescs keeps showing the old
        /// list.
        /// </summary>
        public ReadOnlyCollection<EnemyDesc> Enemies
        {
            get { return new ReadOnlyCollection<EnemyDesc>(enemies); }
        }

        #endregion

        #region Initialization

        public EnemyDescManager()
        {
            enemies = new List<EnemyDesc>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Out of range gives null instead of throwing; e.g. index NumEnemies or -1 returns null.
        /// </summary>
        public EnemyDesc GetEnemy(int index)
        {
            if (index >= 0 && index < enemies.Count)
            {
                return enemies[index];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name. With duplicate names the first match wins,
        /// and null is returned when none match.
        /// </summary>
        public EnemyDesc GetEnemy(string name)
        {
            foreach (EnemyDesc enemy in enemies)
            {
                if (enemy.Name == name)
                {
                    return enemy;
                }
            }
            return null;
        }

        public void RemoveEnemy(EnemyDesc enemy)
        {
            enemies.Remove(enemy);
        }
        /// <summary>
        /// Removes only the first enemy with that name; an unknown name does nothing.
        /// </summary>
        public void RemoveEnemy(string enemyName)
        {
            EnemyDesc enemy = GetEnemy(enemyName);
            if (enemy != null)
            {
                RemoveEnemy(enemy);
            }
        }

        public void LoadEnemyDescs()
        {
            LoadEnemyDescs(DefaultEnemiesFilename);
        }
        public void SaveEnemyDescs()
        {
            SaveEnemyDescs(DefaultEnemiesFilename);
        }

        public void LoadEnemyDescs(string filename)
        {
            enemies = GenericIO<List<EnemyDesc>>.Load(filename);
            if (null == enemies)
            {
                enemies = new List<EnemyDesc>();
            }
        }
        public void SaveEnemyDescs(string filename)
        {
            GenericIO<List<EnemyDesc>>.Save(enemies, filename);
        }

        public void CreateDefaultEnemy()
        {
            EnemyDesc defaultEnemy = new EnemyDesc();
            defaultEnemy.Type = EnemyType.PingPong;
            defaultEnemy.Name = "Default";
            defaultEnemy.KillScore = 100.0f;
            defaultEnemy.Speed = 200.0f;
            defaultEnemy.CollisionCircleRadius = 5.0f;
            enemies.Add(defaultEnemy);
        }

        #endregion

        #region Singleton interface

        /// <summary>
        /// Instance stays null until this runs; later calls keep the existing instance and its
        /// list.
        /// </summary>
        public static void Create()
        {
            if (null == instance)
            {
                instance = new EnemyDescManager();
            }
        }

        public static void Destroy()
        {
            instance = null;
        }

        #endregion

        #region Attributes

        private static EnemyDescManager instance;

        private List<EnemyDesc> enemies;

        #endregion
    }
}
