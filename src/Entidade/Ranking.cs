using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ColorCols.Entidade {
    /// <summary>
    /// Leitura e gravação do xml do ranking
    /// </summary>
    public class Ranking {
        /// <summary>
        /// Grava o objeto no xml do ranking
        /// </summary>
        /// <param name="objeto">Objeto para serializar no xml do ranking</param>
        public void Serializa(Ranking.Items objeto) {
            Type type = objeto.GetType(); //pegando o tipo do objeto
            XmlSerializer ser = new XmlSerializer(type); //criando o serializador xml

            //Declare um caminho para o arquivo de resultado da serializacao
            String caminho = Application.StartupPath.Replace("bin\\Debug", "") + "\\" +
            System.Configuration.ConfigurationManager.AppSettings["XmlIdentificadorProcessos"].ToString();

            if (File.Exists(caminho) == false) {
                FileStream f = File.Create(caminho);
                f.Close();
            }

            StreamWriter writer = new StreamWriter(caminho);
            ser.Serialize(writer, objeto); //cria o xml
            writer.Close();
        }

        /// <summary>
        /// Retorna o xml do ranking num objeto já preenchido 
        /// </summary>
        /// <returns>Info - Items</returns>
        public Ranking.Items Deserializa() {
            Ranking.Items objeto = new Ranking.Items(); //carregando a classe
            Type type = objeto.GetType();// pegando o tipo do objeto que representa a classe
            XmlSerializer ser = new XmlSerializer(type); //criando o serializador xml
            string caminho = Application.StartupPath.Replace("bin\\Debug", "") + "\\" +
            System.Configuration.ConfigurationManager.AppSettings["XmlIdentificadorProcessos"].ToString();

            // The reader cannot parse an empty file, so a missing file is first written out as an
            // empty Items document. Later calls then read back a ranking with no players.
            if (File.Exists(caminho) == false)
            {
                FileStream f = File.Create(caminho);
                f.Close();

                Ranking.Items objetoIncial = new Ranking.Items();
                this.Serializa(objetoIncial);
            }

            using (StreamReader reader = new StreamReader(caminho))
            {
                objeto = (Ranking.Items)ser.Deserialize(reader);
            }
            return objeto;
        }

        /// <summary>
        /// Primeira classe para criar todos os items
        /// </summary>
        [Serializable()]
        public class Items : ISerializable {
            /// <summary>
            /// Each player is written as its own Jogador element straight under the root, with no
            /// wrapping list element. Callers treat a null list as an empty ranking.
            /// </summary>
            [XmlElement("Jogador")]
            public List<Jogador> jogadores;

            #region ISerializable Members

            public void GetObjectData(SerializationInfo info, StreamingContext context) {
                throw new Exception("The method or operation is not implemented.");
            }
            #endregion
        }

        /// <summary>
        /// Segunda classe Que representa o elemento jogador do ranking
        /// </summary>
        [Serializable()]
        public class Jogador : ISerializable {
            [XmlElement("Nome")]
            public string nome;

            /// <summary>
            /// Written as a plain integer, and it is the only value the ranking is sorted by.
            /// </summary>
            [XmlElement("Pontos")]
            public int pontos;

            #region ISerializable Members

            public void GetObjectData(SerializationInfo info, StreamingContext context) {
                throw new Exception("The method or operation is not implemented.");
            }
            #endregion
        }
    }
}
